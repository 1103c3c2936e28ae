namespace IxreRix
{
    public partial class BlueboxReadMultiPagexxUserControl
    {
        private void ThreadSearch()
        {
            SearchTagID(_szCommand, myComboBoxAntenna, this.UIDsForm_UIDAvailable);
        }

        // The page number, size and count rebuild the grid: one row a page
        private void myComboBoxPageNo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetDataGridViewRows(hexDataGridViewData, _WordPage, myComboBoxPageNo, myComboBoxPageSize, myComboBoxPageCount);
        }

        private void myComboBoxPageSize_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetDataGridViewRows(hexDataGridViewData, _WordPage, myComboBoxPageNo, myComboBoxPageSize, myComboBoxPageCount);
        }

        private void myComboBoxPageCount_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetDataGridViewRows(hexDataGridViewData, _WordPage, myComboBoxPageNo, myComboBoxPageSize, myComboBoxPageCount);
        }

        protected override void GetDataFields()
        {
            _eAntenna = (BLUEBOX_Antenna)GetSelectedKey(myComboBoxAntenna, (int)_eAntenna);
            _TagCode = ucIDSearch.hexTextBoxID.ReadBytes();
            _Password = hexTextBoxPassword.ReadBytes();
            _MemoryBank = (BLUEBOX_ISO18K6C_Bank)GetSelectedKey(myComboBoxMemoryBank, (int)BLUEBOX_ISO18K6C_Bank.Reserved);
            _PageNo = GetSelectedKey(myComboBoxPageNo, 0);
            _PageSize = hexDataGridViewData.MaxBytes;
            _PageCount = GetSelectedKey(myComboBoxPageCount, 1);
        }

        protected override void CallFunction1()
        {
            string szMethodName;
            _TagData = new byte[_PageSize * _PageCount];
            ErrorCode = TagPages(false, _szCommand, _eAntenna, _TagCode, _Password, _MemoryBank, _PageNo, _PageSize, _PageCount, _TagData, out szMethodName);
            MethodName = szMethodName;
        }

        /// <summary>
        /// Reads (or writes) count pages of size bytes from page on, of the command's tag family:
        /// the call of the read and write multi-page panels. data holds them all.
        /// </summary>
        internal static unsafe BLUEBOX_ErrorCodes TagPages(bool write, string command, BLUEBOX_Antenna antenna, byte[] id, byte[] password,
            BLUEBOX_ISO18K6C_Bank bank, int page, int size, int count, byte[] data, out string methodName)
        {
            int* h = Privotec.Handle;
            string szRW = write ? "Write" : "Read";
            fixed (byte* pId = id, pPassword = password, pData = data)
            {
                if (command.Contains("TITAN")) { methodName = "Selective" + szRW + "_TITAN"; return write ? Module1.BLUEBOX_SelectiveWrite_TITAN(h, antenna, page, count, pData) : Module1.BLUEBOX_SelectiveRead_TITAN(h, antenna, page, count, pData); }
                if (command.Contains("ISO15693")) { methodName = szRW + "MultiPage_ISO15693"; return write ? Module1.BLUEBOX_WriteMultiPage_ISO15693(h, antenna, pId, page, size, count, pData) : Module1.BLUEBOX_ReadMultiPage_ISO15693(h, antenna, pId, page, size, count, pData); }
                if (command.Contains("ISO18K62")) { methodName = szRW + "_ISO18K6B"; return write ? Module1.BLUEBOX_Write_ISO18K6B(h, pId, page, count, pData) : Module1.BLUEBOX_Read_ISO18K6B(h, pId, page, count, pData); }
                if (command.Contains("block_write_ISO18K63")) { methodName = "BlockWrite_ISO18K6C"; return Module1.BLUEBOX_BlockWrite_ISO18K6C(h, pId, pPassword, bank, page, count, pData); }
                if (command.Contains("ISO18K63")) { methodName = szRW + "_ISO18K6C"; return write ? Module1.BLUEBOX_Write_ISO18K6C(h, pId, pPassword, bank, page, count, pData) : Module1.BLUEBOX_Read_ISO18K6C(h, pId, pPassword, bank, page, count, pData); }
            }
            methodName = string.Empty;
            return BLUEBOX_ErrorCodes.NotCalledYet;
        }
    }
}
