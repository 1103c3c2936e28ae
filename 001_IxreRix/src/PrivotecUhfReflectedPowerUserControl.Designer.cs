namespace IxreRix
{
    partial class PrivotecUhfReflectedPowerUserControl
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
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

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // saveFileDialogExport
            // 
            this.saveFileDialogExport.Filter = "CSV files|*.csv|All files|*.*";
            this.saveFileDialogExport.InitialDirectory = "c:\\";
            this.saveFileDialogExport.Title = "Export...";
            this.saveFileDialogExport.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialogExport_FileOk);
            // 
            // PrivotecUhfReflectedPowerUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecUhfReflectedPowerUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.ResumeLayout(false);

        }

        #endregion

        private MyLabel myLabelMode;
        private MyComboBox myComboBoxMode;
        private MyCheckBox myCheckBoxAntenna;
        private MyComboBox myComboBoxAntenna;
        private MyLabel myLabelStartFrequency;
        private System.Windows.Forms.NumericUpDown numericUpDownStartFrequency;
        private MyLabel myLabelStopFrequency;
        private System.Windows.Forms.NumericUpDown numericUpDownStopFrequency;
        private MyLabel myLabelStepFrequency;
        private System.Windows.Forms.NumericUpDown numericUpDownStepFrequency;
        private MyLabel myLabelInfo;
        private ZedGraph.ZedGraphControl zedGraphControlReflectedPower;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExport;
        private System.Windows.Forms.SaveFileDialog saveFileDialogExport;
    }
}
