using System;
using System.Collections.Generic;
using System.ComponentModel;
using IxreRix.Events;
using System.Windows.Forms;

namespace IxreRix
{
    public partial class PrivotecReadIDxxUserControl : MyGeneric1UserControl
    {
        public PrivotecReadIDxxUserControl(TreeNode node)
            : base(node.FullPath, "Read")
        {
            InitializeComponent();

            _szCommand = node.Name;
            _eAntenna = PRIVOTEC_Antenna.ANTENNA_1;

            myLabelAntenna = new MyLabel();
            myLabelAntenna.Name = "myLabelAntenna";
            myLabelAntenna.Text = "RF antenna #:";
            myComboBoxAntenna = new MyComboBox();
            myComboBoxAntenna.Name = "myComboBoxAntenna";
            myComboBoxAntenna.ItemsCollection = new List<KeyValuePair<int, string>>();
            KeyValuePair<int, string> Pair1 = new KeyValuePair<int, string>(1, "Antenna 1");
            myComboBoxAntenna.ItemsCollection.Add(Pair1);

            myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);
            myLabelTagType = new MyLabel();
            myLabelTagType.Name = "myLabelTagType";
            myLabelTagType.Text = "Tag type:";
            myTextBoxTagType = new MyTextBox();
            myTextBoxTagType.Name = "myTextBoxTagType";
            myTextBoxTagType.ReadOnly = true;
            myLabelID = new MyLabel();
            myLabelID.Name = "myLabelID";
            myLabelID.Text = "Tag ID:";
            hexTextBoxID = new HexTextBox();
            hexTextBoxID.Name = "hexTextBoxID";
            hexTextBoxID.ReadOnly = true;

            if (_szCommand.Contains("_EM4305"))
            {
                hexTextBoxID.MaxBytes = 4;
            }

            if (_szCommand.Contains("_T5557"))
            {
                hexTextBoxID.MaxBytes = 8;
            }

            if (_szCommand.Contains("_Q5"))
            {
                hexTextBoxID.MaxBytes = 5;
            }

            if (_szCommand.Contains("_HITAG_1"))
            {
                hexTextBoxID.MaxBytes = 4;
            }

            if (_szCommand.Contains("_HITAG_2"))
            {
                hexTextBoxID.MaxBytes = 4;
            }

            if (_szCommand.Contains("_HITAG_S"))
            {
                hexTextBoxID.MaxBytes = 4;
            }

            if (_szCommand.Contains("_TITAN"))
            {
                hexTextBoxID.MaxBytes = 8;
            }

            if (_szCommand.EndsWith("_d"))
            {
                KeyValuePair<int, string> Pair2 = new KeyValuePair<int, string>(2, "Antenna 2");
                myComboBoxAntenna.ItemsCollection.Add(Pair2);

                myComboBoxAntenna.DataSource = new BindingSource(myComboBoxAntenna.ItemsCollection, null);
            }

            AddControlToTableLayoutPanel(myLabelAntenna, 0, 0, 3);
            AddControlToTableLayoutPanel(myComboBoxAntenna, 4, 0, 3);
            AddControlToTableLayoutPanel(myLabelTagType, 0, 1, 3);
            AddControlToTableLayoutPanel(myTextBoxTagType, 4, 1, 3);
            AddControlToTableLayoutPanel(myLabelID, 0, 2, 3);
            AddControlToTableLayoutPanel(hexTextBoxID, 4, 2, 3);
        }

		private MyLabel myLabelAntenna;
		private MyComboBox myComboBoxAntenna;
		private MyLabel myLabelTagType;
		private MyTextBox myTextBoxTagType;
		private MyLabel myLabelID;
		private HexTextBox hexTextBoxID;

		private string _szCommand;
		private PRIVOTEC_Antenna _eAntenna;

		/// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Metodo necessario per il supporto della finestra - non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PrivotecReadIDxxUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecReadIDxxUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
