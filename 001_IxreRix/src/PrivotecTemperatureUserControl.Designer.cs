namespace IxreRix
{
    partial class PrivotecTemperatureUserControl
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
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxGet = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelConfig = new System.Windows.Forms.TableLayoutPanel();
            this.labelTemperature = new System.Windows.Forms.Label();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxGet.SuspendLayout();
            this.tableLayoutPanelConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxGet, 0, 0);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 1;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 300);
            this.tableLayoutPanelMain.TabIndex = 2;
            // 
            // groupBoxGet
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxGet, 3);
            this.groupBoxGet.Controls.Add(this.tableLayoutPanelConfig);
            this.groupBoxGet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxGet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxGet.Location = new System.Drawing.Point(0, 0);
            this.groupBoxGet.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.groupBoxGet.Name = "groupBoxGet";
            this.groupBoxGet.Padding = new System.Windows.Forms.Padding(10);
            this.groupBoxGet.Size = new System.Drawing.Size(450, 290);
            this.groupBoxGet.TabIndex = 1;
            this.groupBoxGet.TabStop = false;
            this.groupBoxGet.Text = "Temperature";
            // 
            // tableLayoutPanelConfig
            // 
            this.tableLayoutPanelConfig.AutoScroll = true;
            this.tableLayoutPanelConfig.ColumnCount = 1;
            this.tableLayoutPanelConfig.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelConfig.Controls.Add(this.labelTemperature, 0, 0);
            this.tableLayoutPanelConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelConfig.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelConfig.Location = new System.Drawing.Point(10, 25);
            this.tableLayoutPanelConfig.Name = "tableLayoutPanelConfig";
            this.tableLayoutPanelConfig.Padding = new System.Windows.Forms.Padding(7, 5, 7, 5);
            this.tableLayoutPanelConfig.RowCount = 1;
            this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelConfig.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 245F));
            this.tableLayoutPanelConfig.Size = new System.Drawing.Size(430, 255);
            this.tableLayoutPanelConfig.TabIndex = 0;
            // 
            // labelTemperature
            // 
            this.labelTemperature.AutoSize = true;
            this.labelTemperature.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTemperature.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTemperature.Location = new System.Drawing.Point(10, 5);
            this.labelTemperature.Name = "labelTemperature";
            this.labelTemperature.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.labelTemperature.Size = new System.Drawing.Size(410, 59);
            this.labelTemperature.TabIndex = 0;
            this.labelTemperature.Text = "-- °C";
            this.labelTemperature.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PrivotecTemperatureUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PrivotecTemperatureUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.Load += new System.EventHandler(this.PrivotecTemperatureUserControl_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxGet.ResumeLayout(false);
            this.tableLayoutPanelConfig.ResumeLayout(false);
            this.tableLayoutPanelConfig.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelConfig;
        private System.Windows.Forms.GroupBox groupBoxGet;
        private System.Windows.Forms.Label labelTemperature;
    }
}
