/*
 * Turns a DataGridView into a hex byte editor in which a cell holds MaxBytes bytes as upper-case
 * digit pairs split by single spaces, such as "0A FF 10". During an edit, the KeyPress handler
 * lets through only hex digits and control keys and counts digits in CharIndex. The TextChanged
 * handler then appends a space after each byte's second digit. The KeyPressed flag stops each
 * handler, and WriteBytes, from reacting to text the others set. ReadBytes and WriteBytes convert
 * between cell text and byte arrays, and SetRows sizes, labels and zero-fills the rows.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using Microsoft.Win32;

namespace IxreRix
{
    /// <summary>
    /// Marks Item, the cell indexer used as this[Column, Row], as the default member.
    /// </summary>
    [DefaultMember("Item")]
    public class HexDataGridView : DataGridView
    {
        #region Constructor, Destructor, Initializer

        /// <summary>
        /// Adds the grid to the designer container so it is disposed with it, and otherwise sets
        /// the same defaults as the other constructor.
        /// </summary>
        public HexDataGridView (System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();

            _MaxBytes = 16;
            CharIndex = 0;
            KeyPressed = false;
            BackPressed = false;
            SelectedAll = false;
            MaxCharLimit = false;
            this.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.HexDataGridView_EditingControlShowing);

        }
        public HexDataGridView()
        {
            InitializeComponent();

            _MaxBytes = 16;
            CharIndex = 0;
            KeyPressed = false;
            BackPressed = false;
            SelectedAll = false;
            MaxCharLimit = false;
            this.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.HexDataGridView_EditingControlShowing);

        }

        // Destructor
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #region Declarations
        /// <summary>
        /// Bytes per row. A full row is MaxBytes*3-1 characters, which is 47 for 16 bytes. Setting
        /// it does not rewrite existing cells.
        /// </summary>
        public int MaxBytes
        {
            get
            {
                return this._MaxBytes;
            }
            set
            {
                this._MaxBytes = value;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Runs whenever a cell editor appears. The cast assumes a text box editor, and
        /// upper-casing shows a-f as A-F. The handlers added here are removed in
        /// EditingControl_Leave so they do not pile up.
        /// </summary>
        protected void HexDataGridView_EditingControlShowing(
                object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ((TextBox)e.Control).CharacterCasing = CharacterCasing.Upper;
            this.EditingControl.Enter += new EventHandler(this.EditingControl_Enter);
            this.EditingControl.KeyPress += new KeyPressEventHandler(this.EditingControl_KeyPress);
            this.EditingControl.TextChanged +=new EventHandler(this.EditingControl_TextChanged);
            this.EditingControl.Leave +=new EventHandler(this.EditingControl_Leave);
            

        }
        private void EditingControl_Enter(object sender,EventArgs e)
        {
            this.CharIndex = 0;
            this.KeyPressed = false;
            this.BackPressed = false;
            this.SelectedAll = false;
            this.MaxCharLimit = false;
        }
        private void EditingControl_KeyPress(
                object sender, KeyPressEventArgs e)
        {
            if (this.KeyPressed == false)
            {
                // Held true through this handler so the TextChanged events raised by its own Text
                // edits are ignored.
                this.KeyPressed = true;
                // Only digits, A-F, a-f and control characters pass; other keys are swallowed.
                if (Char.IsDigit(e.KeyChar) == false && 
                    ((char)65 > e.KeyChar || (char)70 < e.KeyChar) &&
                    ((char)97 > e.KeyChar || (char)102 < e.KeyChar) &&
                    Char.IsControl(e.KeyChar) == false)
                {
                    e.Handled = true;
                    this.KeyPressed = false;

                }
                else
                {
                    DataGridViewTextBoxEditingControl cell =
                        (DataGridViewTextBoxEditingControl)sender;


                    this.MaxCharLimit = (cell.Text.Length < (this._MaxBytes * 3) - 1) ? false : true;
                    // Also true for an empty cell, since 0 of 0 characters counts as all selected.
                    this.SelectedAll = (cell.SelectionLength == cell.Text.Length);

                    // Backspace is handled here and always deletes from the end of the text,
                    // wherever the caret is.
                    if (e.KeyChar == 0x08)
                    {
                        if (this.SelectedAll)
                        {
                            cell.Text = "";
                            e.Handled = true;
                        }
                        else
                        {
                            // A trailing space closes a byte, so it is dropped together with that
                            // byte's second digit. "AB CD " becomes "AB C", which leaves one digit
                            // open.
                            if (cell.Text.EndsWith(" "))
                            {
                                cell.Text = cell.Text.Remove(cell.Text.Length - 2, 2);
                                cell.SelectionStart = cell.Text.Length;
                                this.CharIndex = 1;
                            }
                            else
                            {
                                cell.Text = cell.Text.Remove(cell.Text.Length - 1, 1);
                                cell.SelectionStart = cell.Text.Length;
                                this.CharIndex = 0;

                            }
                            e.Handled = true;

                        }

                    }
                    else
                    {
                        // At the limit the key is dropped. Otherwise the count rises to at most 2,
                        // and it restarts at 1 when the key replaces a full selection.
                        if (this.MaxCharLimit) e.Handled = true;
                        else this.CharIndex = (this.SelectedAll) ? 1 :
                            ((this.CharIndex <= 1) ? this.CharIndex + 1 : this.CharIndex);
                    }
                    this.KeyPressed = false;
                }
            }
        
            }

        private void EditingControl_TextChanged(object sender, EventArgs e)
        {
            // After a byte's second digit it appends the separator unless the row is full. Typing
            // "A" then "B" gives "AB ", while the last byte of a full row gets no trailing space.
            if (this.KeyPressed == false)
            {
                this.KeyPressed = true;
                if (this.CharIndex == 2)
                {
                    DataGridViewTextBoxEditingControl cell =
                        (DataGridViewTextBoxEditingControl)sender;
                    this.CharIndex = 0;
                    if (cell.Text.Length < (this._MaxBytes * 3) - 1)
                        cell.Text += " ";
                    cell.SelectionStart = cell.Text.Length;
                }
                this.KeyPressed = false;
            }
        }

        /// <summary>
        /// Removing a freshly created delegate works because delegates to the same method on the
        /// same object compare equal.
        /// </summary>
        private void EditingControl_Leave(object sender,EventArgs e)
        {
            this.EditingControl.Enter -= new EventHandler(this.EditingControl_Enter);
            this.EditingControl.KeyPress -= new KeyPressEventHandler(this.EditingControl_KeyPress);
            this.EditingControl.TextChanged -= new EventHandler(this.EditingControl_TextChanged);
            this.EditingControl.Leave -= new EventHandler(this.EditingControl_Leave);
        }
        #region Read write
        /// <summary>
        /// Joins the bytes of rows StartRow through EndRow inclusive, in row order. If StartRow is
        /// above EndRow, the result is an empty array.
        /// </summary>
        public Byte[] ReadBytes(int Column, int StartRow, int EndRow)
        {
            Byte[] Data = new Byte[0];
            Byte[] RowData = new Byte[0];
            for (int x = StartRow; x <= EndRow; x++)
            {
                RowData = ReadBytes(Column, x);
                Array.Resize(ref Data, RowData.Length + Data.Length);
                Int32 RowDataLen = RowData.Length;
                Array.Copy(RowData, 0x00, Data, Data.Length -RowDataLen, RowDataLen);
                

            }
            return Data;
        }
        /// <summary>
        /// Strips spaces and parses each two characters as one base-16 byte, so "0A FF" gives
        /// {0x0A, 0xFF}. An odd digit count throws, and Convert.ToByte throws on a pair that is not
        /// hex.
        /// </summary>
        public Byte[] ReadBytes(int Column, int Row)
        {
            Byte[] Data = new Byte[0];
            String RawData;
             RawData = this[Column, Row].Value.ToString();
             RawData = RawData.Replace(" ","");
            if ((RawData.Length % 2) != 0)
                throw new Exception("Not valid hex values!");
            for (int x = 0; x < RawData.Length/2; x++)
            {
                Array.Resize(ref Data, Data.Length+1);
                Data[x] = Convert.ToByte(RawData.Substring(x * 2, 2), 16);
            }
            return Data;
        }


        /// <summary>
        /// Bytes needs at least (EndRow-StartRow+1)*MaxBytes bytes or Array.Copy throws, and any
        /// extra bytes are ignored. Reusing Data for each row works because the row writer turns it
        /// into a string at once.
        /// </summary>
        public void WriteBytes(Byte[] Bytes, int Column, int StartRow, int EndRow)
        {
            int RowByteCount = this._MaxBytes;
            Byte[] Data = new Byte[RowByteCount];
            // Bytes must be a whole number of rows. Row x is copied from offset
            // (x-StartRow)*MaxBytes, counted from StartRow.
            if ((Bytes.Length % RowByteCount) != 0)
                throw new Exception("Not valid hex values!");
            for (int x = StartRow; x <= EndRow; x++)
            {
                RowByteCount = this._MaxBytes;
                Array.Copy(Bytes, RowByteCount * (x - StartRow), Data, 0, RowByteCount);
                WriteBytes(Data, Column, x);

            }
        }
        /// <summary>
        /// Needs exactly MaxBytes bytes. Each byte becomes an "X2" pair followed by a space, and
        /// the last space is dropped, so {0x0A, 0xFF} gives "0A FF".
        /// </summary>
        public void WriteBytes(Byte[] Bytes, int Column, int Row)
        {
            // Held true so an open editor's TextChanged does not add a space to the text written
            // here.
            this.KeyPressed = true;
            String RawData;
            int Len = Bytes.Length;

            if (Len != this._MaxBytes)
                throw new Exception("Not valid hex values!");
            RawData = "";
            for (int x = 0; x < Len; x++)
            {
                RawData += (Bytes[x].ToString("X2") + " ");
            }
            RawData = RawData.Remove(RawData.Length - 1, 1);
            this[Column, Row].Value = RawData;
            this.KeyPressed = false;
        }

        /// <summary>
        /// Shows Count rows headed "Word nr. First" onwards. A kept row keeps its value; in an
        /// editable grid a new row, or one of another size than MaxBytes, holds zero bytes.
        /// </summary>
        public void SetRows(String Word, int First, int Count)
        {
            while (this.Rows.Count > Count)
                this.Rows.RemoveAt(this.Rows.Count - 1);
            while (this.Rows.Count < Count)
                this.Rows.Add();
            for (int x = 0; x < Count; x++)
            {
                this.Rows[x].HeaderCell.Value = String.Format("{0} nr. {1}", Word, First + x);
                // Only column 0 is tested, and its size is judged by its digit count, spaces
                // removed, against MaxBytes*2.
                if (!this.ReadOnly && (this[0, x].Value == null || this[0, x].Value.ToString().Replace(" ", "").Length != this._MaxBytes * 2))
                    WriteBytes(new Byte[this._MaxBytes], 0, x);
            }
        }
        #endregion
        #endregion

        #region Fields

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Digits typed so far in the open byte, from 0 to 2. At 2, TextChanged adds the space and
        /// resets it to 0.
        /// </summary>
        private int CharIndex;
        private bool KeyPressed;
        private bool BackPressed;
        private bool SelectedAll;
        private bool MaxCharLimit;
        private int _MaxBytes;
        #endregion
    }
}
