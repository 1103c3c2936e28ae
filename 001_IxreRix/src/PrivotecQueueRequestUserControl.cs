/*
 * Reads the tags held in a reader's queue, shows them in a grid and exports them to a
 * semicolon-separated CSV file. On load and on each Request click, the buttons are disabled and a
 * worker thread runs ThreadRequest through PrivotecDataRequestUserControl.RunJob. Each returned
 * row is stored in the shared _TagArray and passed to the UI thread through Invoke, where
 * UpdateUserControl appends it and refreshes the count. OnAfterEnd and EnableControls are handed
 * to RunJob as the second delegate. Export proposes a file name built from the current time, and
 * the dialog's FileOk handler writes the grid rows.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace IxreRix
{
	public partial class PrivotecQueueRequestUserControl : MyBaseUserControl
	{
        #region Private Member

        /// <summary>
        /// Carries one row from the worker thread to UpdateUserControl; it is reassigned for each
        /// row just before the Invoke that reads it.
        /// </summary>
        private Array _TagArray;
        #endregion

        #region Contructors

        #region PrivotecQueueRequestUserControl

        /// <summary>
        /// Constructor.
        /// </summary>
        public PrivotecQueueRequestUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #endregion

        #region Private Methods

        #region EnableControls
        /// <summary>
        /// Enables the contained controls.
        /// </summary>
        private void EnableControls()
        {
            Module1.SetControlEnabledThreadSafe(buttonRequest, true);
            Module1.SetControlEnabledThreadSafe(buttonExport, true);
        }
        #endregion

        #region DisbableControls
        /// <summary>
        /// Disables the contained controls.
        /// </summary>
        private void DisableControls()
        {
            Module1.SetControlEnabledThreadSafe(buttonRequest, false);
            Module1.SetControlEnabledThreadSafe(buttonExport, false);
        }
        #endregion

        #region UpdateUserControl
        /// <summary>
        /// Adds the retrieved tag to the grid and updates the tag count.
        /// </summary>
        private void UpdateUserControl()
        {
            // Row element 0 fills the hidden Tag Type column, 3 fills Antenna, 1 fills hidden Tag
            // Code and 2 fills hidden Input. The visible Description shows element 1 above element
            // 0, so a row {"A","B","C","D"} displays "B", a line break, then "A".
            string tagCode = _TagArray.GetValue(1) + "\r" + _TagArray.GetValue(0);

            // add new values to the datagridview
            dataGridViewTagCode.Rows.Add(new object[] { _TagArray.GetValue(0), _TagArray.GetValue(3),_TagArray.GetValue(1),tagCode, _TagArray.GetValue(2) });
            // Keeps the grid from showing the newly added row as selected.
            dataGridViewTagCode.ClearSelection();
            int iRowCount = dataGridViewTagCode.RowCount;
            labelTagCount.Text = "Tag Count: "+iRowCount;
        }
        #endregion

        #region ThreadRequest
        /// <summary>
        /// Takes the queued tags from the reader and adds them to the grid one by one.
        /// </summary>
        private unsafe void ThreadRequest()
        {
            PrivotecDataRequestUserControl.RunJob(this, "QueueRequest", () =>
            {
                string[][] rows;
                // An empty queue lists nothing.
                BLUEBOX_ErrorCodes errorCode = PrivotecDataRequestUserControl.RequestTags(Module1.BLUEBOX_QueueRequest, out rows);
                foreach (string[] row in rows)
                {
                    _TagArray = row;
                    // Invoke blocks until UpdateUserControl finishes on the UI thread, so the next
                    // row cannot overwrite _TagArray while it is still being read.
                    Invoke(new MethodInvoker(UpdateUserControl));
                }
                return errorCode;
            }, () =>
            {
                OnAfterEnd();
                EnableControls();
            });
        }
        #endregion
        #endregion

        #region Event Handlers

        #region PrivotecQueueRequestUserControl_Load
        private void PrivotecQueueRequestUserControl_Load(object sender, EventArgs e)
        {
            OnBeforeBegin();
            DisableControls();
            // The worker formats with a fixed en-GB culture rather than the machine's settings.
            Thread workerThread = new Thread(ThreadRequest);
            workerThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            workerThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            // Started after Load: under Mono, InvokeRequired holds once the window is made.
            BeginInvoke(new MethodInvoker(workerThread.Start));
        }
        #endregion

        #region buttonRequest_Click
        private void buttonRequest_Click(object sender, EventArgs e)
        {
            // A new request replaces the previous list, so the count restarts from zero.
            dataGridViewTagCode.Rows.Clear();
            labelTagCount.Text = "Tag Count: 0";
            OnBeforeBegin();
            DisableControls();
            Thread workerThread = new Thread(ThreadRequest);
            workerThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            workerThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            workerThread.Start();
        }
        #endregion

        #region buttonExport_Click
        private void buttonExport_Click(object sender, EventArgs e)
        {
            // Date and time parts are not zero-padded, so month 3, day 7, hour 9 and minute 5 give
            // a name ending "_3_7_9_5.csv".
            saveFileDialogExport.FileName = string.Format("TagList_{0}_{1}_{2}_{3}_{4}.csv", DateTime.Now.Year.ToString(), DateTime.Now.Month.ToString(), DateTime.Now.Day.ToString(), DateTime.Now.Hour.ToString(), DateTime.Now.Minute.ToString());
            saveFileDialogExport.ShowDialog();
        }
        #endregion
        #region saveFileDialogExport_FileOk

        private void saveFileDialogExport_FileOk(object sender, CancelEventArgs e)
        {
            string strLine;
            // FileOk fires while the dialog is still open; this StreamWriter constructor
            // overwrites an existing file of the same name.
            System.IO.StreamWriter objStreamWriter = new System.IO.StreamWriter(saveFileDialogExport.FileName);
            try
            {
                // Columns are written in the order Tag Code, Tag Type, Antenna, Input, which is
                // not the grid's column order.
                objStreamWriter.WriteLine("Tag ID;Tag Type;Antenna;Input");

                for (int i = 0; i < dataGridViewTagCode.Rows.Count; i++)
                {
                    strLine = dataGridViewTagCode[columnTagCode.Index,i].Value.ToString();
                    strLine += ";" + dataGridViewTagCode[columnTagType.Index,i].Value.ToString();
                    // Only the first character of Antenna and Input is exported, so "2x" is
                    // written as "2"; these cells must not be empty.
                    strLine += ";" + dataGridViewTagCode[columnAntenna.Index,i].Value.ToString().Substring(0,1);
                    strLine += ";" + dataGridViewTagCode[columnInput.Index,i].Value.ToString().Substring(0,1);
                    objStreamWriter.WriteLine(strLine);
                
                }
            }
            finally
            {
                // The file is closed even when reading a cell throws part way through the rows.
                objStreamWriter.Close();
            }

        }
        #endregion
        #endregion


    }
}
