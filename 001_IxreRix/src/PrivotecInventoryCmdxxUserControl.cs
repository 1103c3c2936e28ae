using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxreRix
{
	/// <summary>
	/// Inventory panel for one tag family. The tree node's Name picks the library inventory
	/// ("_ISO15693", "_ISO14443A", "_ISO14443B", "_PICOPASS" on the chosen antenna; "ISO18K62",
	/// "ISO18K63", "ISO18K63_with_RSSI" with no antenna) and each request lists the tags found.
	/// </summary>
	public class PrivotecInventoryCmdxxUserControl : MyInventoryUserControl
	{
		private MyLabel myLabelAntenna;
		private MyComboBox myComboBoxAntenna;

		private string _szCommand;
		private PRIVOTEC_Antenna _eAntenna;
		// One entry per tag found by the last call: type name, code, antenna.
		private List<string[]> _Tags = new List<string[]>();

		public PrivotecInventoryCmdxxUserControl(TreeNode node)
			: base(node.FullPath)
		{
			try
			{
				_szCommand = node.Name;
				_eAntenna = PRIVOTEC_Antenna.PRIVOTEC_ANTENNA1;

				myLabelAntenna = new MyLabel();
				myLabelAntenna.Name = "myLabelAntenna";
				myLabelAntenna.Text = "RF antenna #:";

				myComboBoxAntenna = new MyComboBox();
				myComboBoxAntenna.Name = "myComboBoxAntenna";
				myComboBoxAntenna.ItemsCollection = new List<KeyValuePair<int, string>>();
				myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>((int)PRIVOTEC_Antenna.PRIVOTEC_ANTENNA1, "Antenna 1"));
				if (_szCommand.EndsWith("_d"))
					myComboBoxAntenna.ItemsCollection.Add(new KeyValuePair<int, string>((int)PRIVOTEC_Antenna.PRIVOTEC_ANTENNA2, "Antenna 2"));
				myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);

				// The "_n" commands send no antenna, so the row above the grid stays empty.
				if (_szCommand.EndsWith("_n"))
				{
					_eAntenna = PRIVOTEC_Antenna.PRIVOTEC_NO_ANTENNA;
				}
				else
				{
					AddControlToTableLayoutPanel(myLabelAntenna, 0, 0, 3);
					AddControlToTableLayoutPanel(myComboBoxAntenna, 4, 0, 3);
				}
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		protected override void GetDataFields()
		{
			if (tableLayoutPanelInventory.Contains(myComboBoxAntenna))
				_eAntenna = (PRIVOTEC_Antenna)myComboBoxAntenna.SelectedValue;
		}

		/// <summary>
		/// Runs the family's inventory on the worker, keeps the tags found and frees the library's
		/// list. ErrorCode is BLUEBOX_ERROR_NONE or the library's code.
		/// </summary>
		protected override unsafe void CallFunction()
		{
			BLUEBOX_Tag* pTags = null;
			int iCount = 0;

			if (_szCommand.Contains("_inventory_ISO15693"))
			{
				MethodName = "Inventory_ISO15693";
				ErrorCode = Module1.BLUEBOX_Inventory_ISO15693(Privotec.Handle, _eAntenna, 0, 0, &pTags, &iCount);
			}
			else if (_szCommand.Contains("_inventory_ISO14443A"))
			{
				MethodName = "Inventory_ISO14443A";
				ErrorCode = Module1.BLUEBOX_Inventory_ISO14443A(Privotec.Handle, _eAntenna, &pTags, &iCount);
			}
			else if (_szCommand.Contains("_inventory_ISO14443B"))
			{
				MethodName = "Inventory_ISO14443B";
				ErrorCode = Module1.BLUEBOX_Inventory_ISO14443B(Privotec.Handle, _eAntenna, &pTags, &iCount);
			}
			else if (_szCommand.Contains("_inventory_PICOPASS"))
			{
				MethodName = "Inventory_PICOPASS";
				ErrorCode = Module1.BLUEBOX_Inventory_PICOPASS(Privotec.Handle, _eAntenna, &pTags, &iCount);
			}
			else if (_szCommand.Contains("ISO18K62"))
			{
				MethodName = "Inventory_ISO18K6B";
				ErrorCode = Module1.BLUEBOX_Inventory_ISO18K6B(Privotec.Handle, &pTags, &iCount);
			}
			else if (_szCommand.Contains("ISO18K63_with_RSSI"))
			{
				MethodName = "Inventory_ISO18K6C_with_RSSI";
				ErrorCode = Module1.BLUEBOX_Inventory_ISO18K6C_with_RSSI(Privotec.Handle, &pTags, &iCount);
			}
			else
			{
				MethodName = "Inventory_ISO18K6C";
				ErrorCode = Module1.BLUEBOX_Inventory_ISO18K6C(Privotec.Handle, &pTags, &iCount);
			}

			_Tags = new List<string[]>();
			for (int i = 0; i < iCount; i++)
			{
				byte[] Id = Module1.CreateByteArrayFromPointer((void*)pTags[i].Id, pTags[i].Length);
				_Tags.Add(new string[] { ((PRIVOTEC_TagType)pTags[i].TagType).ToString(), BitConverter.ToString(Id).Replace("-", " "), pTags[i].Antenna.ToString() });
			}
			Module1.BLUEBOX_FreeTagsMemory(Privotec.Handle, &pTags, iCount);
		}

		/// <summary>
		/// Adds a row for each new tag and counts the reads of the others. Rows of tags missing
		/// from this pass turn red, the others green.
		/// </summary>
		protected override void UpdateUserControl()
		{
			foreach (DataGridViewRow row in dataGridViewTagCode.Rows)
				row.Cells[columnFlag.Index].Value = "0";
			foreach (string[] tag in _Tags)
			{
				DataGridViewRow row = dataGridViewTagCode.Rows.Cast<DataGridViewRow>().FirstOrDefault(r =>
					(string)r.Cells[columnTagCode.Index].Value == tag[1] && (string)r.Cells[columnAntenna.Index].Value == tag[2]);
				if (row == null)
				{
					// Grid column order: Flag, TagType, Antenna, TagCode, Description, ReadCount.
					dataGridViewTagCode.Rows.Add("1", tag[0], tag[2], tag[1], tag[1] + "\r" + tag[0], "1");
				}
				else
				{
					row.Cells[columnFlag.Index].Value = "1";
					row.Cells[columnReadCount.Index].Value = (Convert.ToInt32(row.Cells[columnReadCount.Index].Value) + 1).ToString();
				}
			}
			foreach (DataGridViewRow row in dataGridViewTagCode.Rows)
				row.DefaultCellStyle.BackColor = (string)row.Cells[columnFlag.Index].Value == "0" ? Color.IndianRed : Color.LightGreen;
			dataGridViewTagCode.ClearSelection();
			labelTagCount.Text = "Tag Count: " + dataGridViewTagCode.RowCount.ToString();
		}
	}
}
