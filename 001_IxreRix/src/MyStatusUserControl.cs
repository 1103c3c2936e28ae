/*
 * Shows a grid of status LEDs with labels, which a background worker refreshes as soon as the
 * control loads. The constructor builds paired LED and label arrays and places them eight rows per
 * column pair, adding column pairs when more than 8 or 16 entries are requested. On Load the
 * shared Privotec events are reset, and Privotec.CmdThread is created on ThreadRead and started
 * through BeginInvoke. ThreadRead calls CallFunction and UpdateUserControl in a loop and honours
 * suspend and resume requests through the shared events. When a pass leaves ErrorCode other than
 * Success, it stops itself and reports the library error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace IxreRix
{
    public class MyStatusUserControl : MyBaseUserControl
    {
        # region Fields
        
        protected System.Windows.Forms.GroupBox groupBoxStatus;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelStatus;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The two arrays are parallel: index i of each forms one row, with the LED in an even
        /// column and its label in the next one.
        /// </summary>
        protected MyLabel[] myLabelStatus;
        protected LedComponent[] ledStatus;

        /// <summary>
        /// Set by CallFunction overrides. A value other than Success after a pass stops the worker
        /// and is reported together with _MethodName.
        /// </summary>
        private PRIVOTEC_ErrorCodes _ErrorCode;
        private string _MethodName;

        # endregion

        # region  Constructors

        public MyStatusUserControl(System.ComponentModel.IContainer container)
        {
            //required for Windows.Forms Class Composition Designer support
            try
            {
                container.Add(this);
                InitializeComponent();
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// statusArraySize sets how many LED and label pairs are created. The layout code places
        /// entries in blocks of eight rows per column pair.
        /// </summary>
        public MyStatusUserControl(int statusArraySize, string groupBoxText)
        {
            try
            {
                InitializeComponent();
                this.Text = "PRIVOTEC Show";
                this.groupBoxStatus.Text = groupBoxText.Replace("\\", " - ");
                _MethodName = string.Empty;

                myLabelStatus = new MyLabel[statusArraySize];
                for (int i = 0; i < myLabelStatus.Length; i++)
                {
                    myLabelStatus[i] = new MyLabel();
                    myLabelStatus[i].Name = "myLabelStatus_" + i;
                    myLabelStatus[i].Padding = new Padding(0, 15, 0, 0);
                }

                ledStatus = new LedComponent[statusArraySize];
                for (int i = 0; i < ledStatus.Length; i++)
                {
                    ledStatus[i] = new LedComponent();
                    ledStatus[i].Width = 20;
                    ledStatus[i].Height = 20;
                    ledStatus[i].BackColor = SystemColors.ControlLight;
                    ledStatus[i].ColorOn = Color.Lime;
                    ledStatus[i].ColorOff = Color.Red;
                    ledStatus[i].Active = false;
                    ledStatus[i].Enabled = false;
                    ledStatus[i].Margin = new Padding(0, 10, 0, 0);
                    ledStatus[i].Name = "ledStatus_" + i;
                }

                // The designer layout starts with 2 columns. More than 8 entries adds a second LED
                // and label pair of columns, and more than 16 adds two more pairs, giving 8
                // columns for 32 entries.
                if (ledStatus.Length > 8)
                {
                    tableLayoutPanelStatus.ColumnCount += 2;
                    tableLayoutPanelStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30));
                    tableLayoutPanelStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                }

                if (ledStatus.Length > 16)
                {
                    tableLayoutPanelStatus.ColumnCount += 4;
                    tableLayoutPanelStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30));
                    tableLayoutPanelStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                    tableLayoutPanelStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30));
                    tableLayoutPanelStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                }

                // Entry i goes to row i mod 8, with its LED in column 2*(i/8) and its label one
                // column right. For example, entry 19 lands in row 3, with its LED in column 4 and
                // its label in column 5.
                for (int i = 0; i < 8; i++)
                {
                    tableLayoutPanelStatus.Controls.Add(ledStatus[i], 0, i);
                    tableLayoutPanelStatus.Controls.Add(myLabelStatus[i], 1, i);
                }

                if (ledStatus.Length > 8)
                {
                    for (int i = 8; i < 16; i++)
                    {
                        tableLayoutPanelStatus.Controls.Add(ledStatus[i], 2, i - 8);
                        tableLayoutPanelStatus.Controls.Add(myLabelStatus[i], 3, i - 8);
                    }
                }

                if (ledStatus.Length > 16)
                {
                    for (int i = 16; i < 24; i++)
                    {
                        tableLayoutPanelStatus.Controls.Add(ledStatus[i], 4, i - 16);
                        tableLayoutPanelStatus.Controls.Add(myLabelStatus[i], 5, i - 16);
                    }

                    for (int i = 24; i < 32; i++)
                    {
                        tableLayoutPanelStatus.Controls.Add(ledStatus[i], 6, i - 24);
                        tableLayoutPanelStatus.Controls.Add(myLabelStatus[i], 7, i - 24);
                    }
                }
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        #endregion

        # region  Dispose

        /// <summary>
        /// The base Dispose sits in finally, so it still runs if disposing the designer container
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null) components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else base.Dispose(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Current control's ErrorCode property
        /// </summary>
        public PRIVOTEC_ErrorCodes ErrorCode
        {
            set
            {
                _ErrorCode = value;
            }

            get
            {
                return _ErrorCode;
            }
        }

        /// <summary>
        /// Current control's MethodName property
        /// </summary>
        public string MethodName
        {
            set
            {
                _MethodName = value;
            }

            get
            {
                return _MethodName;
            }
        }

        # endregion

        #region  Component Designer generated code

        private void InitializeComponent()
        {
            this.groupBoxStatus = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelStatus = new System.Windows.Forms.TableLayoutPanel();

            this.groupBoxStatus.SuspendLayout();
            this.SuspendLayout();

            // groupBoxStatus
            this.groupBoxStatus.Controls.Add(this.tableLayoutPanelStatus);
            this.groupBoxStatus.Dock = DockStyle.Fill;
            this.groupBoxStatus.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxStatus.Location = new System.Drawing.Point(0, 0);
            this.groupBoxStatus.Margin = new Padding(0, 0, 0, 10);
            this.groupBoxStatus.Name = "groupBoxStatus";
            this.groupBoxStatus.Padding = new System.Windows.Forms.Padding(20);
            this.groupBoxStatus.Size = new System.Drawing.Size(450, 400);
            this.groupBoxStatus.TabIndex = 2;
            this.groupBoxStatus.TabStop = false;

            // tableLayoutPanelStatus
            this.tableLayoutPanelStatus.AutoScroll = true;
            this.tableLayoutPanelStatus.ColumnCount = 2;
            this.tableLayoutPanelStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30));
            this.tableLayoutPanelStatus.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            this.tableLayoutPanelStatus.Dock = DockStyle.Fill;
            this.tableLayoutPanelStatus.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelStatus.Location = new Point(20, 35);
            this.tableLayoutPanelStatus.Name = "tableLayoutPanelStatus";
            this.tableLayoutPanelStatus.RowCount = 8;
            this.tableLayoutPanelStatus.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelStatus.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelStatus.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelStatus.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelStatus.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelStatus.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelStatus.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelStatus.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelStatus.Size = new System.Drawing.Size(410, 345);
            this.tableLayoutPanelStatus.TabIndex = 0;

            // MyStatusUserControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxStatus);
            this.Font = new System.Drawing.Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "MyStatusUserControl";
            this.Size = new System.Drawing.Size(450, 400);
            this.Load += new EventHandler(this.MyStatusUserControl_Load);

            this.groupBoxStatus.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected virtual void UpdateUserControl()
        {
        }

        /// <summary>
        /// Override to do one pass of work on the worker thread, setting ErrorCode, and MethodName
        /// for error reporting.
        /// </summary>
        protected virtual void CallFunction()
        {
        }

        /// <summary>
        /// Unlike the run panel's worker, this one invokes UpdateUserControl after every pass
        /// whatever the result. The error check comes only after the 100 ms sleep.
        /// </summary>
        protected virtual void ThreadRead()
        {
            try
            {
                MessageBoxManager.Register();
            }
            catch (NotSupportedException)
            {
            }

            try
            {
                while (true)
                {
                    if (Privotec.EventStopCmdThread.WaitOne(0, true))
                    {
                        break;
                    }

                    // Suspend handshake: it acknowledges with EventCmdThreadSuspended, waits in 10
                    // ms steps until EventResumeCmdThread is set, then resets that event so a
                    // later suspend waits again. EventSuspendCmdThread is not reset here, so while
                    // it stays set the next pass suspends again.
                    if (Privotec.EventSuspendCmdThread.WaitOne(0, true))
                    {
                        Privotec.EventCmdThreadSuspended.Set();
                        while (!Privotec.EventResumeCmdThread.WaitOne(0, true))
                        {
                            Thread.Sleep(10);
                        }

                        Privotec.EventResumeCmdThread.Reset();
                        continue;
                    }
                    
                    this.CallFunction();
                    // Invoke blocks the worker until the UI thread has finished UpdateUserControl.
                    this.Invoke(new MethodInvoker(this.UpdateUserControl));

                    Thread.Sleep(100);

                    if (_ErrorCode != PRIVOTEC_ErrorCodes.Success)
                    {
                        // Setting the stop event ends the loop at its next check, so the error is
                        // reported once per failure before the worker exits.
                        Privotec.EventStopCmdThread.Set();

                        Privotec.ShowLibraryError(_MethodName, _ErrorCode, this);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n\n" + e.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // EventCmdThreadStopped is set on every exit, including after an exception, so
                // anything waiting on it is released.
                Privotec.EventCmdThreadStopped.Set();
            }
        }

        /// <summary>
        /// Each load resets all five shared events and replaces Privotec.CmdThread with a new
        /// worker for this control. This is the same slot the run panel's Run button uses.
        /// </summary>
        protected virtual void MyStatusUserControl_Load(object sender, EventArgs e)
        {
            Privotec.EventCmdThreadStopped.Reset();
            Privotec.EventStopCmdThread.Reset();
            Privotec.EventSuspendCmdThread.Reset();
            Privotec.EventCmdThreadSuspended.Reset();
            Privotec.EventResumeCmdThread.Reset();

            Privotec.CmdThread = new Thread(new ThreadStart(this.ThreadRead));
            Privotec.CmdThread.CurrentCulture = new CultureInfo("en-GB");
            Privotec.CmdThread.CurrentUICulture = new CultureInfo("en-GB");
            // Started after Load: under Mono, InvokeRequired holds once the window is made.
            BeginInvoke(new MethodInvoker(Privotec.CmdThread.Start));
        }
    }
}
