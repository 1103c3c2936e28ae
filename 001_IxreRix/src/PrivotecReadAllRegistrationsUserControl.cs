using System;
using System.Globalization;
using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecReadAllRegistrationsUserControl : MyBaseUserControl
    {
        /// <summary>
        /// Matches AddDataGridViewRowMethod's signature; grid rows must be added on the UI thread.
        /// </summary>
        private delegate void AddDataGridViewRow(string[] Row);

        private PrivotecReadAllRegistrationsUserControl.AddDataGridViewRow AddDataGridViewRowDelegate;

        /// <summary>
        /// Runs one job on the worker thread, then re-enables the panel and shows the library error
        /// of the job's function, if any.
        /// </summary>
        private void RunJob(string function, Func<BLUEBOX_ErrorCodes> job)
        {
            PrivotecDataRequestUserControl.RunJob(this, function, job, () =>
            {
                OnAfterEnd();
                EnableControls();
            });
        }

        /// <summary>
        /// Shows the number of registrations the reader holds.
        /// </summary>
        private unsafe BLUEBOX_ErrorCodes ReadNumber()
        {
            int number = 0;
            BLUEBOX_ErrorCodes errorCode = Module1.BLUEBOX_ReadNumberOfRegistrations(Privotec.Handle, &number);
            if (errorCode == BLUEBOX_ErrorCodes.Success)
            {
                Module1.SetLabelTextThreadSafe(labelCounter, "Records: " + number);
            }
            return errorCode;
        }

        /// <summary>
        /// Lists the registrations the reader has not given yet (fromOldest 0) or all of them again
        /// (fromOldest 1), one row each: type, date/time, ID.
        /// </summary>
        private unsafe BLUEBOX_ErrorCodes ReadRegistrations(int fromOldest)
        {
            BLUEBOX_ErrorCodes errorCode;
            BLUEBOX_Registration registration;
            int count = 0;
            while ((errorCode = Module1.BLUEBOX_ReadOlderRegistration(Privotec.Handle, &fromOldest, &registration)) == BLUEBOX_ErrorCodes.Success)
            {
                fromOldest = 0;
                DateTime time = DateTime.ParseExact(new string(registration.DateTime), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                string id = BitConverter.ToString(Module1.CreateByteArrayFromPointer(registration.Id, registration.Length)).Replace("-", " ");
                Invoke(AddDataGridViewRowDelegate, new object[] { new string[] { ((BLUEBOX_TagType)registration.TagType).ToString(), time.ToString(), id } });
                Module1.SetLabelTextThreadSafe(labelCounter, "Records: " + ++count);
            }
            // No registration left to read ends the list.
            return errorCode == BLUEBOX_ErrorCodes.PRIVOTEC_ERROR_TAGNOTFOUND ? BLUEBOX_ErrorCodes.Success : errorCode;
        }

        private void ThreadReadNum()
        {
            RunJob("ReadNumberOfRegistrations", ReadNumber);
        }

        private void ThreadReadAll()
        {
            RunJob("ReadOlderRegistration", () => ReadRegistrations(0));
        }

        private void ThreadReRead()
        {
            RunJob("ReadOlderRegistration", () => ReadRegistrations(1));
        }

        /// <summary>
        /// Cancels every registration the reader holds, then shows the number left.
        /// </summary>
        private unsafe void ThreadResetAll()
        {
            RunJob("CancelOlderRegistration", () =>
            {
                int number = 0;
                BLUEBOX_ErrorCodes errorCode = Module1.BLUEBOX_ReadNumberOfRegistrations(Privotec.Handle, &number);
                if (errorCode == BLUEBOX_ErrorCodes.Success)
                {
                    errorCode = Module1.BLUEBOX_CancelOlderRegistration(Privotec.Handle, number);
                }
                return errorCode == BLUEBOX_ErrorCodes.Success ? ReadNumber() : errorCode;
            });
        }
    }
}
