using System;
using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecSetCmdxxUserControl
    {
        /// <summary>
        /// Reads the fields that are on the grid. Without the selective antenna choice the RF
        /// command goes to every antenna.
        /// </summary>
        protected override void GetDataFields()
        {
            _eAntenna = PRIVOTEC_Antenna.PRIVOTEC_NO_ANTENNA;
            if (this.tableLayoutPanelGeneric1.Contains(this.myCheckBoxAntenna) && this.myCheckBoxAntenna.Checked)
                _eAntenna = (PRIVOTEC_Antenna)this.myComboBoxAntenna.SelectedValue;
            if (this.tableLayoutPanelGeneric1.Contains(this.myOnOffUserControl))
                _fOnOff = this.myOnOffUserControl.myRadioButtonOn.Checked;
            if (this.tableLayoutPanelGeneric1.Contains(this.myComboBoxOutputPeriod))
            {
                _eOutput = (PRIVOTEC_Output)this.myComboBoxOutputPeriod.SelectedValue;
                _bPeriod = (byte)(int)this.myComboBoxPeriod.SelectedValue;
            }
            // The reader takes "yyyyMMddHHmmss": the PC's date/time when checked, else the picker's.
            if (this.tableLayoutPanelGeneric1.Contains(this.dateTimePickerDateTime))
                _szDatetime = (this.myCheckBoxDateTime.Checked ? DateTime.Now : this.dateTimePickerDateTime.Value).ToString("yyyyMMddHHmmss");
            if (this.tableLayoutPanelGeneric1.Contains(this.myComboBoxTagCoding))
                _bTagCoding = (byte)(int)this.myComboBoxTagCoding.SelectedValue;
            if (this.tableLayoutPanelGeneric1.Contains(this.myComboBoxKLStatusNotify))
                _bKLStatusNotify = (byte)(int)this.myComboBoxKLStatusNotify.SelectedValue;
        }

        protected override unsafe void CallFunction1()
        {
            short sOnOff = (short)(_fOnOff ? 1 : 0);

            if (_szCommand.Contains("_set_rf_on_off"))
            {
                if (_eAntenna == PRIVOTEC_Antenna.PRIVOTEC_NO_ANTENNA)
                {
                    MethodName = "RfOnOff";
                    ErrorCode = Module1.BLUEBOX_RfOnOff(Privotec.Handle, sOnOff);
                }
                else
                {
                    MethodName = "SelectiveRfOnOff";
                    ErrorCode = Module1.BLUEBOX_SelectiveRfOnOff(Privotec.Handle, _eAntenna, sOnOff);
                }
            }
            else if (_szCommand.Contains("privotec_set_rf_reading_test"))
            {
                MethodName = "SetRfReadingTest";
                ErrorCode = Module1.BLUEBOX_SetRfReadingTest(Privotec.Handle, sOnOff);
            }
            else if (_szCommand.Contains("privotec_set_output"))
            {
                MethodName = "SetOutput";
                ErrorCode = Module1.BLUEBOX_SetOutput(Privotec.Handle, _eOutput, _bPeriod);
            }
            else if (_szCommand.Contains("privotec_set_date_time"))
            {
                sbyte* pDateTime = Module1.CreateSByteFromString(_szDatetime);
                try
                {
                    MethodName = "SetDateTime";
                    ErrorCode = Module1.BLUEBOX_SetDateTime(Privotec.Handle, pDateTime);
                }
                finally
                {
                    Module1.FreeIntPtrSBytePointer(pDateTime);
                }
            }
            else if (_szCommand.Contains("privotec_set_tag_coding"))
            {
                MethodName = "SetTagCoding";
                ErrorCode = Module1.BLUEBOX_SetTagCoding(Privotec.Handle, _bTagCoding);
            }
            else if (_szCommand.Contains("klext_status_notify"))
            {
                MethodName = "KL_Notify";
                ErrorCode = Module1.BLUEBOX_KL_Notify(Privotec.Handle, _bKLStatusNotify);
            }
        }

        /// <summary>
        /// Started on Load for the reading test: reads its status, which UpdateUserControl shows on
        /// the on/off choice.
        /// </summary>
        private unsafe void ThreadRead()
        {
            short sOnOff = 0;
            ErrorCode = PRIVOTEC_ErrorCodes.NotCalledYet;
            try
            {
                MessageBoxManager.Register();
            }
            catch (NotSupportedException)
            {
                // MessageBox buttons custom coloring is not supported!
            }

            try
            {
                ErrorCode = Module1.BLUEBOX_GetRfReadingTest(Privotec.Handle, &sOnOff);
                _fOnOff = sOnOff != 0;
                if (ErrorCode == PRIVOTEC_ErrorCodes.Success)
                    this.Invoke(new MethodInvoker(this.UpdateUserControl));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\n\n" + ex.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.OnAfterEnd();
                this.EnableControls();
                Privotec.ShowLibraryError("GetRfReadingTest", ErrorCode, this);
            }
        }
    }
}
