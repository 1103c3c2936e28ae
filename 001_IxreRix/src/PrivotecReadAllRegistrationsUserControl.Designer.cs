using System;

namespace IxreRix
{
    partial class PrivotecReadAllRegistrationsUserControl : MyBaseUserControl
    {
        private System.Windows.Forms.SaveFileDialog saveFileDialogExport;
        private System.Windows.Forms.GroupBox groupBoxRecords;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelData;
        private System.Windows.Forms.Button buttonExport;
        private System.Windows.Forms.Button buttonClearAll;
        private System.Windows.Forms.Button buttonReRead;
        private System.Windows.Forms.Button buttonReadAll;
        private System.Windows.Forms.Button buttonReadNum;
        private System.Windows.Forms.DataGridView dataGridViewData;
        private System.Windows.Forms.Label labelCounter;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnID;
        private System.Windows.Forms.Button buttonResetAll;

        private global::System.ComponentModel.Container components;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void InitializeComponent()
        {
            groupBoxRecords = new System.Windows.Forms.GroupBox();
            tableLayoutPanelData = new System.Windows.Forms.TableLayoutPanel();
            buttonResetAll = new System.Windows.Forms.Button();
            buttonExport = new System.Windows.Forms.Button();
            buttonClearAll = new System.Windows.Forms.Button();
            buttonReRead = new System.Windows.Forms.Button();
            buttonReadAll = new System.Windows.Forms.Button();
            buttonReadNum = new System.Windows.Forms.Button();
            dataGridViewData = new System.Windows.Forms.DataGridView();
            columnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            columnDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            columnID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            labelCounter = new System.Windows.Forms.Label();
            saveFileDialogExport = new System.Windows.Forms.SaveFileDialog();
            groupBoxRecords.SuspendLayout();
            tableLayoutPanelData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewData).BeginInit();
            base.SuspendLayout();
            groupBoxRecords.Controls.Add(tableLayoutPanelData);
            groupBoxRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxRecords.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            groupBoxRecords.Location = new System.Drawing.Point(0, 0);
            groupBoxRecords.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            groupBoxRecords.Name = "groupBoxRecords";
            groupBoxRecords.Padding = new System.Windows.Forms.Padding(20);
            groupBoxRecords.Size = new System.Drawing.Size(450, 350);
            groupBoxRecords.TabIndex = 0;
            groupBoxRecords.TabStop = false;
            groupBoxRecords.Text = "Records";
            tableLayoutPanelData.ColumnCount = 2;
            tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100f));
            tableLayoutPanelData.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100f));
            tableLayoutPanelData.Controls.Add(buttonResetAll, 1, 3);
            tableLayoutPanelData.Controls.Add(buttonExport, 1, 5);
            tableLayoutPanelData.Controls.Add(buttonClearAll, 1, 4);
            tableLayoutPanelData.Controls.Add(buttonReRead, 1, 2);
            tableLayoutPanelData.Controls.Add(buttonReadAll, 1, 1);
            tableLayoutPanelData.Controls.Add(buttonReadNum, 1, 0);
            tableLayoutPanelData.Controls.Add(dataGridViewData, 0, 0);
            tableLayoutPanelData.Controls.Add(labelCounter, 0, 7);
            tableLayoutPanelData.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelData.Location = new System.Drawing.Point(20, 35);
            tableLayoutPanelData.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelData.Name = "tableLayoutPanelData";
            tableLayoutPanelData.RowCount = 8;
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40f));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40f));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40f));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40f));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40f));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40f));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100f));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30f));
            tableLayoutPanelData.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
            tableLayoutPanelData.Size = new System.Drawing.Size(410, 295);
            tableLayoutPanelData.TabIndex = 0;
            buttonResetAll.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonResetAll.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            buttonResetAll.Location = new System.Drawing.Point(313, 123);
            buttonResetAll.Name = "buttonResetAll";
            buttonResetAll.Size = new System.Drawing.Size(94, 34);
            buttonResetAll.TabIndex = 0;
            buttonResetAll.Text = "Reset All";
            buttonResetAll.UseVisualStyleBackColor = true;
            buttonResetAll.Click += new System.EventHandler(buttonResetAll_Click);
            buttonExport.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonExport.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            buttonExport.Location = new System.Drawing.Point(313, 203);
            buttonExport.Name = "buttonExport";
            buttonExport.Size = new System.Drawing.Size(94, 34);
            buttonExport.TabIndex = 0;
            buttonExport.Text = "Export";
            buttonExport.UseVisualStyleBackColor = true;
            buttonExport.Click += new System.EventHandler(buttonExport_Click);
            buttonClearAll.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonClearAll.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            buttonClearAll.Location = new System.Drawing.Point(313, 163);
            buttonClearAll.Name = "buttonClearAll";
            buttonClearAll.Size = new System.Drawing.Size(94, 34);
            buttonClearAll.TabIndex = 0;
            buttonClearAll.Text = "Clear";
            buttonClearAll.UseVisualStyleBackColor = true;
            buttonClearAll.Click += new System.EventHandler(buttonClearAll_Click);
            buttonReRead.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonReRead.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            buttonReRead.Location = new System.Drawing.Point(313, 83);
            buttonReRead.Name = "buttonReRead";
            buttonReRead.Size = new System.Drawing.Size(94, 34);
            buttonReRead.TabIndex = 0;
            buttonReRead.Text = "Re-Read";
            buttonReRead.UseVisualStyleBackColor = true;
            buttonReRead.Click += new System.EventHandler(buttonReRead_Click);
            buttonReadAll.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonReadAll.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            buttonReadAll.Location = new System.Drawing.Point(313, 43);
            buttonReadAll.Name = "buttonReadAll";
            buttonReadAll.Size = new System.Drawing.Size(94, 34);
            buttonReadAll.TabIndex = 0;
            buttonReadAll.Text = "Read All";
            buttonReadAll.UseVisualStyleBackColor = true;
            buttonReadAll.Click += new System.EventHandler(buttonReadAll_Click);
            buttonReadNum.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonReadNum.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            buttonReadNum.Location = new System.Drawing.Point(313, 3);
            buttonReadNum.Name = "buttonReadNum";
            buttonReadNum.Size = new System.Drawing.Size(94, 34);
            buttonReadNum.TabIndex = 0;
            buttonReadNum.Text = "Number of...";
            buttonReadNum.UseVisualStyleBackColor = true;
            buttonReadNum.Click += new System.EventHandler(buttonReadNum_Click);
            dataGridViewData.AllowUserToAddRows = false;
            dataGridViewData.AllowUserToDeleteRows = false;
            dataGridViewData.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            dataGridViewData.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewData.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewData.ColumnHeadersHeight = 30;
            dataGridViewData.Columns.AddRange(columnType, columnDateTime, columnID);
            dataGridViewData.Dock = System.Windows.Forms.DockStyle.Fill;
            dataGridViewData.GridColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewData.Location = new System.Drawing.Point(0, 0);
            dataGridViewData.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            dataGridViewData.Name = "dataGridViewData";
            dataGridViewData.ReadOnly = true;
            dataGridViewData.RowHeadersVisible = false;
            tableLayoutPanelData.SetRowSpan(dataGridViewData, 7);
            dataGridViewData.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewData.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewData.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridViewData.RowTemplate.DividerHeight = 10;
            dataGridViewData.RowTemplate.Height = 65;
            dataGridViewData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dataGridViewData.Size = new System.Drawing.Size(300, 265);
            dataGridViewData.TabIndex = 0;
            columnType.HeaderText = "Type";
            columnType.Name = "columnType";
            columnType.ReadOnly = true;
            columnType.Width = 60;
            columnDateTime.HeaderText = "Date/time";
            columnDateTime.Name = "columnDateTime";
            columnDateTime.ReadOnly = true;
            columnDateTime.Width = 140;
            columnID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            columnID.HeaderText = "ID";
            columnID.Name = "columnID";
            columnID.ReadOnly = true;
            labelCounter.AutoSize = true;
            tableLayoutPanelData.SetColumnSpan(labelCounter, 2);
            labelCounter.Dock = System.Windows.Forms.DockStyle.Fill;
            labelCounter.Location = new System.Drawing.Point(3, 265);
            labelCounter.Name = "labelCounter";
            labelCounter.Size = new System.Drawing.Size(404, 30);
            labelCounter.TabIndex = 0;
            labelCounter.Text = "Records: 0";
            labelCounter.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            saveFileDialogExport.Filter = "CSV files (*.csv)|*.csv";
            saveFileDialogExport.InitialDirectory = "c:\\";
            saveFileDialogExport.RestoreDirectory = true;
            saveFileDialogExport.SupportMultiDottedExtensions = true;
            saveFileDialogExport.FileOk += new System.ComponentModel.CancelEventHandler(saveFileDialogExport_FileOk);
            base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(groupBoxRecords);
            base.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            base.Margin = new System.Windows.Forms.Padding(0);
            base.Name = "PrivotecReadAllRegistrationsUserControl";
            base.Size = new System.Drawing.Size(450, 350);
            groupBoxRecords.ResumeLayout(false);
            tableLayoutPanelData.ResumeLayout(false);
            tableLayoutPanelData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridViewData).EndInit();
            base.ResumeLayout(false);
        }

        public PrivotecReadAllRegistrationsUserControl()
        {
            try
            {
                InitializeComponent();
                AddDataGridViewRowDelegate = AddDataGridViewRowMethod;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private void EnableControls()
        {
            foreach (System.Windows.Forms.Control control in tableLayoutPanelData.Controls)
            {
                if (control.GetType() == typeof(System.Windows.Forms.Button))
                {
                    Module1.SetControlEnabledThreadSafe(control, true);
                }
            }
        }

        private void DisableControls()
        {
            foreach (System.Windows.Forms.Control control in tableLayoutPanelData.Controls)
            {
                if (control.GetType() == typeof(System.Windows.Forms.Button))
                {
                    Module1.SetControlEnabledThreadSafe(control, false);
                }
            }
        }

        private void AddDataGridViewRowMethod(string[] Row)
        {
            dataGridViewData.Rows.Add(Row);
            dataGridViewData.ClearSelection();
        }

        private void buttonReadNum_Click(object sender, global::System.EventArgs e)
        {
            OnBeforeBegin();
            DisableControls();
            System.Threading.Thread thread = new System.Threading.Thread(ThreadReadNum);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            thread.Start();
        }

        private void buttonReadAll_Click(object sender, global::System.EventArgs e)
        {
            dataGridViewData.Rows.Clear();
            labelCounter.Text = "Records: 0";
            OnBeforeBegin();
            DisableControls();
            System.Threading.Thread thread = new System.Threading.Thread(ThreadReadAll);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            thread.Start();
        }

        private void buttonReRead_Click(object sender, global::System.EventArgs e)
        {
            dataGridViewData.Rows.Clear();
            labelCounter.Text = "Records: 0";
            OnBeforeBegin();
            DisableControls();
            System.Threading.Thread thread = new System.Threading.Thread(ThreadReRead);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            thread.Start();
        }

        private void buttonResetAll_Click(object sender, global::System.EventArgs e)
        {
            dataGridViewData.Rows.Clear();
            labelCounter.Text = "Records: 0";
            OnBeforeBegin();
            DisableControls();
            System.Threading.Thread thread = new System.Threading.Thread(ThreadResetAll);
            thread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
            thread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
            thread.Start();
        }

        private void buttonClearAll_Click(object sender, global::System.EventArgs e)
        {
            dataGridViewData.Rows.Clear();
            labelCounter.Text = "Records: 0";
        }

        private void buttonExport_Click(object sender, global::System.EventArgs e)
        {
            int datePart = DateTime.Now.Year;
            object[] dateParts = new object[5] { datePart.ToString(), null, null, null, null };
            datePart = DateTime.Now.Month;
            dateParts[1] = datePart.ToString();
            datePart = DateTime.Now.Day;
            dateParts[2] = datePart.ToString();
            datePart = DateTime.Now.Hour;
            dateParts[3] = datePart.ToString();
            datePart = DateTime.Now.Minute;
            dateParts[4] = datePart.ToString();
            saveFileDialogExport.FileName = string.Format("RecordsList_{0}_{1}_{2}_{3}_{4}.csv", dateParts);
            saveFileDialogExport.ShowDialog();
        }

        private void saveFileDialogExport_FileOk(object sender, global::System.ComponentModel.CancelEventArgs e)
        {
            using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(saveFileDialogExport.FileName))
            {
                foreach (System.Windows.Forms.DataGridViewColumn headerColumn in dataGridViewData.Columns)
                {
                    streamWriter.Write(headerColumn.HeaderText + ";");
                }
                streamWriter.WriteLine();
                foreach (System.Windows.Forms.DataGridViewRow dataGridViewRow in dataGridViewData.Rows)
                {
                    foreach (System.Windows.Forms.DataGridViewColumn dataGridViewColumn in dataGridViewData.Columns)
                    {
                        streamWriter.Write(dataGridViewRow.Cells[dataGridViewColumn.Index].Value.ToString() + ";");
                    }
                    streamWriter.WriteLine();
                }
            }
        }
    }
}
