/*
 * A WinForms control that shows a device clock read by a background poller and writes a new
 * date/time to it, taken either from the PC clock or from a picker. On Load, the shared Privotec
 * events are reset and Privotec.CmdThread is started on ThreadGet. A Set click disables the
 * inputs, asks the poller to suspend and waits for it, formats the chosen time as yyyyMMddHHmmss
 * into _szDatetime, then runs ThreadSet on a new thread. ThreadSet calls the library, re-enables
 * the inputs and resumes the poller. The two threads coordinate only through the Privotec suspend,
 * suspended, resume, stop and stopped events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;

namespace IxreRix
{
    public partial class BlueboxDateTimeUserControl : MyBaseUserControl
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        private System.Windows.Forms.GroupBox groupBoxSet;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSet;
        private System.Windows.Forms.Button buttonSet;
        private System.Windows.Forms.Label labelDateTime;

        private string _szDatetime;
        private System.Windows.Forms.DateTimePicker dateTimePicker;
        private MyCheckBox myCheckBoxPcDateTime;
        private System.ComponentModel.IContainer components;

        public BlueboxDateTimeUserControl(string Command)
        {
            try
            {
                InitializeComponent();
                DateTime dt;

                dt = DateTime.Now;
                // The picker starts at the current local time, overriding the 1970 value set in
                // InitializeComponent.
                dateTimePicker.Value = dt;                
            }
            catch (Exception)
            {                
                // If construction throws, the partly built control is disposed through the base
                // class and the exception is then rethrown to the caller.
                base.Dispose(true);
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit Dispose, not from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The main table's 50/auto/50 columns centre buttonSet in the middle column. In the inner
        /// table the label spans all five columns, while the checkbox (columns 0–1) and the picker
        /// (columns 3–4) are split by a fixed 30-pixel column.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container(); 
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxSet = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelSet = new System.Windows.Forms.TableLayoutPanel();
            this.myCheckBoxPcDateTime = new IxreRix.MyCheckBox(this.components);
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.labelDateTime = new System.Windows.Forms.Label();
            this.buttonSet = new System.Windows.Forms.Button();
            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxSet.SuspendLayout();
            this.tableLayoutPanelSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelMain
            // 
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxSet, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonSet, 1, 1);
            this.tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 300);
            this.tableLayoutPanelMain.TabIndex = 7;
            // 
            // groupBoxSet
            // 
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxSet, 3);
            this.groupBoxSet.Controls.Add(this.tableLayoutPanelSet);
            this.groupBoxSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSet.Location = new System.Drawing.Point(0, 0);
            this.groupBoxSet.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.groupBoxSet.Name = "groupBoxSet";
            this.groupBoxSet.Padding = new System.Windows.Forms.Padding(10);
            this.groupBoxSet.Size = new System.Drawing.Size(450, 249);
            this.groupBoxSet.TabIndex = 1;
            this.groupBoxSet.TabStop = false;
            this.groupBoxSet.Text = "Date/Time";
            // 
            // tableLayoutPanelSet
            // 
            this.tableLayoutPanelSet.AutoScroll = true;
            this.tableLayoutPanelSet.ColumnCount = 5;
            this.tableLayoutPanelSet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelSet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanelSet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSet.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelSet.Controls.Add(this.myCheckBoxPcDateTime, 0, 1);
            this.tableLayoutPanelSet.Controls.Add(this.dateTimePicker, 3, 1);
            this.tableLayoutPanelSet.Controls.Add(this.labelDateTime, 0, 0);
            this.tableLayoutPanelSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSet.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelSet.Location = new System.Drawing.Point(10, 25);
            this.tableLayoutPanelSet.Name = "tableLayoutPanelSet";
            this.tableLayoutPanelSet.Padding = new System.Windows.Forms.Padding(8, 5, 8, 5);
            this.tableLayoutPanelSet.RowCount = 2;
            this.tableLayoutPanelSet.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSet.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelSet.Size = new System.Drawing.Size(430, 214);
            this.tableLayoutPanelSet.TabIndex = 0;
            // 
            // myCheckBoxPcDateTime
            // 
            this.myCheckBoxPcDateTime.AutoSize = true;
            this.tableLayoutPanelSet.SetColumnSpan(this.myCheckBoxPcDateTime, 2);
            this.myCheckBoxPcDateTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.myCheckBoxPcDateTime.Location = new System.Drawing.Point(11, 67);
            this.myCheckBoxPcDateTime.Name = "myCheckBoxPcDateTime";
            this.myCheckBoxPcDateTime.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.myCheckBoxPcDateTime.Size = new System.Drawing.Size(185, 23);
            this.myCheckBoxPcDateTime.TabIndex = 0;
            this.myCheckBoxPcDateTime.Text = "Set the PC date/time";
            this.myCheckBoxPcDateTime.UseVisualStyleBackColor = true;
            this.myCheckBoxPcDateTime.CheckedChanged += new System.EventHandler(this.myCheckBoxPcDateTime_CheckedChanged);
            // 
            // dateTimePicker
            // 
            this.tableLayoutPanelSet.SetColumnSpan(this.dateTimePicker, 2);
            this.dateTimePicker.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dateTimePicker.Dock = System.Windows.Forms.DockStyle.Top;
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Location = new System.Drawing.Point(232, 67);
            this.dateTimePicker.MinDate = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker.Name = "dateTimePicker";
            this.dateTimePicker.ShowUpDown = true;
            this.dateTimePicker.Size = new System.Drawing.Size(187, 22);
            this.dateTimePicker.TabIndex = 1;
            this.dateTimePicker.Value = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
            // 
            // labelDateTime
            // 
            this.labelDateTime.AutoSize = true;
            this.tableLayoutPanelSet.SetColumnSpan(this.labelDateTime, 5);
            this.labelDateTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelDateTime.Font = new System.Drawing.Font("Tahoma", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDateTime.Location = new System.Drawing.Point(11, 5);
            this.labelDateTime.Name = "labelDateTime";
            this.labelDateTime.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.labelDateTime.Size = new System.Drawing.Size(408, 59);
            this.labelDateTime.TabIndex = 2;
            this.labelDateTime.Text = "--/--/---- --:--:--";
            this.labelDateTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSet
            // 
            this.buttonSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonSet.Location = new System.Drawing.Point(175, 262);
            this.buttonSet.Name = "buttonSet";
            this.buttonSet.Size = new System.Drawing.Size(100, 35);
            this.buttonSet.TabIndex = 2;
            this.buttonSet.Text = "Set";
            this.buttonSet.UseVisualStyleBackColor = true;
            this.buttonSet.Click += new System.EventHandler(this.buttonSet_Click);
            // 
            // BlueboxDateTimeUserControl
            // 
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BlueboxDateTimeUserControl";
            this.Size = new System.Drawing.Size(450, 300);
            this.Load += new System.EventHandler(this.BlueboxDateTimeUserControl_Load);
            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxSet.ResumeLayout(false);
            this.tableLayoutPanelSet.ResumeLayout(false);
            this.tableLayoutPanelSet.PerformLayout();
            this.ResumeLayout(false);
        }

        private void EnableControls()
        {
            // The thread-safe helper is needed because ThreadSet calls this from its worker
            // thread; enabling groupBoxSet also covers the checkbox and picker inside it.
            Module1.SetControlEnabledThreadSafe(this.buttonSet, true);
            Module1.SetControlEnabledThreadSafe(this.groupBoxSet, true);            
        }

        private void DisableControls()
        {
            Module1.SetControlEnabledThreadSafe(this.buttonSet, false);
            Module1.SetControlEnabledThreadSafe(this.groupBoxSet, false);            
        }

        private unsafe void ThreadSet()
        {
            Exception caughtException = null;
            // ErrorCode stays Undef if an exception occurs before the library call, and that value
            // is what ShowLibraryError receives.
            BLUEBOX_ErrorCodes ErrorCode = BLUEBOX_ErrorCodes.BLUEBOX_ERROR_Undef;
            MessageBoxManager.Register();
            try
            {
                try
                {
                    sbyte* ptrDateTime = Module1.CreateSByteFromString(_szDatetime);
                    try
                    {
                        ErrorCode = Module1.BLUEBOX_SetDateTime(Privotec.Handle, ptrDateTime);
                    }
                    finally
                    {
                        // The unmanaged buffer is released here even if the library call throws.
                        Module1.FreeIntPtrSBytePointer(ptrDateTime);
                    }
                }
                catch (Exception ex)
                {
                    caughtException = ex;
                    MessageBox.Show(caughtException.Message + "\n\n" + caughtException.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // The finally block runs in order: end hook, re-enable the inputs, report the
                // library result, and only then release the poller.
                OnAfterEnd();
                EnableControls();
                Privotec.ShowLibraryError("BLUEBOX_SetDateTime", ErrorCode, this);

                if ((Privotec.CmdThread != null) && (Privotec.CmdThread.IsAlive == true))
                {
                    // Suspend and Suspended are cleared before Resume is set, so on waking the
                    // poller does not re-suspend at once, and the next Set click waits for a fresh
                    // Suspended signal. ThreadGet clears Resume itself.
                    Privotec.EventSuspendCmdThread.Reset();
                    Privotec.EventCmdThreadSuspended.Reset();
                    Privotec.EventResumeCmdThread.Set();
                }
            }
        }

        /// <summary>
        /// Polls the reader's clock ("yyyyMMddHHmmss") and shows it as dd/MM/yyyy HH:mm:ss until
        /// Privotec.EventStopCmdThread, parking while a suspend is asked (ThreadSet). A library
        /// error is shown once and ends the polling.
        /// </summary>
        private unsafe void ThreadGet()
        {
            Exception caughtException = null;
            BLUEBOX_ErrorCodes ErrorCode;
            // This stack buffer is reused on every poll; the fourteen-character timestamp plus its
            // terminator fits in it.
            sbyte* ptrDateTime = stackalloc sbyte[32];

            try
            {
                // A NotSupportedException from Register is swallowed so that polling still starts.
                MessageBoxManager.Register();
            }
            catch (NotSupportedException)
            {
                // just ignore the exception
            }

            try
            {
                // WaitOne with a zero timeout only tests the event, so each pass costs one library
                // call plus a 100 ms sleep.
                while (!Privotec.EventStopCmdThread.WaitOne(0, true))
                {
                    if (Privotec.EventSuspendCmdThread.WaitOne(0, true))
                    {
                        // Signals buttonSet_Click that it may proceed, then spins in 10 ms steps
                        // until ThreadSet sets Resume.
                        Privotec.EventCmdThreadSuspended.Set();
                        while (!Privotec.EventResumeCmdThread.WaitOne(0, true))
                        {
                            Thread.Sleep(10);
                        }

                        Privotec.EventResumeCmdThread.Reset();
                        continue;
                    }

                    ErrorCode = Module1.BLUEBOX_GetDateTime(Privotec.Handle, ptrDateTime);
                    if (ErrorCode != BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE)
                    {
                        // Setting Stop here makes the shared state match a stopped poller before
                        // the error is shown.
                        Privotec.EventStopCmdThread.Set();
                        Privotec.ShowLibraryError("BLUEBOX_GetDateTime", ErrorCode, this);
                        break;
                    }

                    // ParseExact throws unless the text is exactly fourteen digits forming a valid
                    // date. That exception lands in the catch below, is shown, and ends polling.
                    DateTime dt = DateTime.ParseExact(Module1.CreateStringFromSByte(ptrDateTime), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                    Module1.SetLabelTextThreadSafe(this.labelDateTime, dt.ToString("dd/MM/yyyy HH:mm:ss"));
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                caughtException = ex;
                MessageBox.Show(caughtException.Message + "\n\n" + caughtException.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Set on every exit path, whether by stop request, library error or exception.
                Privotec.EventCmdThreadStopped.Set();
            }
        }

        private void buttonSet_Click(object sender, EventArgs e)
        {
            Thread thr;
            DateTime dt;

            // Controls are disabled before the poller is paused, so Set cannot run again while it
            // waits, and stay disabled until ThreadSet finishes.
            DisableControls();
            if ((Privotec.CmdThread != null) && (Privotec.CmdThread.IsAlive == true))
            {
                Privotec.EventSuspendCmdThread.Set();
                
                if (Privotec.CmdThread.IsAlive == true)
                {
                    // Waits in 100 ms steps while pumping UI messages, and gives up if the poller
                    // has died, so a dead thread cannot hang the click.
                    while (Privotec.EventCmdThreadSuspended.WaitOne(100, true) == false)
                    {
                        Application.DoEvents();

                        if (Privotec.CmdThread.IsAlive == false)
                        {
                            break;
                        }
                    }
                }
            }
                
            // With the checkbox set, the PC time is taken at the moment of the click and the
            // picker is ignored; a time of 09:05:07 becomes …090507 at the end of the string.
            if (myCheckBoxPcDateTime.Checked == true)
            {
                dt = DateTime.Now;
                _szDatetime = dt.ToString("yyyyMMddHHmmss");
            }
            else
            {
                dt = dateTimePicker.Value;
                _szDatetime = dt.ToString("yyyyMMddHHmmss");
            }                        

            // Paired with OnAfterEnd, which ThreadSet runs in its finally block.
            OnBeforeBegin();            

            thr = new Thread(this.ThreadSet);
            thr.CurrentCulture = new CultureInfo("en-GB");
            thr.CurrentUICulture = new CultureInfo("en-GB");
            thr.Start();            
        }

        private void myCheckBoxPcDateTime_CheckedChanged(object sender, EventArgs e)
        {
            if (myCheckBoxPcDateTime.Checked == true)
            {
                // The picker is disabled because its value is not used while the PC time is
                // selected.
                dateTimePicker.Enabled = false;
            }
            else
            {
                dateTimePicker.Enabled = true;
            }
        }

        private void BlueboxDateTimeUserControl_Load(object sender, EventArgs e)
        {
            // All events are reset before the new poller is created, so signals left by an earlier
            // instance cannot stop or suspend it at once.
            Privotec.EventCmdThreadStopped.Reset();
            Privotec.EventStopCmdThread.Reset();
            Privotec.EventSuspendCmdThread.Reset();
            Privotec.EventCmdThreadSuspended.Reset();
            Privotec.EventResumeCmdThread.Reset();
            Privotec.CmdThread = new Thread(ThreadGet);
            Privotec.CmdThread.CurrentCulture = new CultureInfo("en-GB");
            Privotec.CmdThread.CurrentUICulture = new CultureInfo("en-GB");
            // Started after Load: under Mono, InvokeRequired holds once the window is made.
            BeginInvoke(new MethodInvoker(Privotec.CmdThread.Start));
        }
    }    
}
