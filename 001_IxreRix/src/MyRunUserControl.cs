/*
 * Runs a background worker that repeatedly calls CallFunction until the user presses Stop, started
 * from a panel's single Run/Stop button. Subclasses place input controls with
 * AddControlToTableLayoutPanel, read them in GetDataFields, do one pass of work in CallFunction
 * and refresh the display in UpdateUserControl. On Run, buttonRun_Click resets the shared Privotec
 * events, saves and disables the input controls, and starts Privotec.CmdThread on ThreadRead. On
 * Stop it sets EventStopCmdThread and pumps messages until the worker sets EventCmdThreadStopped.
 * The worker re-enables the inputs when it ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

using IxreRix.Events;


namespace IxreRix
{
    /// <summary>
    /// Input panel whose Run/Stop button starts or stops a polling worker. It uses the same Privotec
    /// thread and events as the status panel.
    /// </summary>
    public class MyRunUserControl : MyBaseUserControl
    {
        #region Fields

        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
        protected System.Windows.Forms.GroupBox groupBoxRun;
        protected System.Windows.Forms.TableLayoutPanel tableLayoutPanelRun;
        protected System.Windows.Forms.Button buttonRun;

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Result of the last CallFunction pass. ThreadRead resets it to UndefinedError at start,
        /// and only a pass that leaves it at Success triggers UpdateUserControl.
        /// </summary>
        private PRIVOTEC_ErrorCodes _ErrorCode;
        private string _MethodName;

        /// <summary>
        /// Enabled state of each input control, captured by DisableControls and read back by
        /// EnableControls; it is rebuilt on every Run.
        /// </summary>
        private Dictionary<Control, bool> _ControlEnable;

        /// <summary>
        /// Counter that is set to zero on each Run; in this class it is otherwise changed only
        /// through the Sample property.
        /// </summary>
        private int _Sample;

        #endregion

        #region Constructors

        public MyRunUserControl(IContainer container)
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
        /// Backslashes in groupBoxText become " - " in the caption, so "A\B" shows as "A - B". A
        /// null text throws, and the control is disposed before the exception is rethrown.
        /// </summary>
        public MyRunUserControl(string groupBoxText)
        {
            try
            {
                InitializeComponent();
                this.Text = "PRIVOTEC Show";
                this.groupBoxRun.Text = groupBoxText.Replace("\\", " - ");
                _MethodName = string.Empty;
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        #endregion

        #region  Dispose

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

        /// <summary>
        /// Current control's Sample property
        /// </summary>
        public int Sample
        {
            set
            {
                _Sample = value;
            }

            get
            {
                return _Sample;
            }
        }
        #endregion

        #region  Component Designer generated code

        /// <summary>
        /// The group box spans all three columns of the top row, which takes all spare height. The
        /// Run button sits in the auto-sized middle column of the second row, so the two 50%
        /// columns centre it.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxRun = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanelRun = new System.Windows.Forms.TableLayoutPanel();
            this.buttonRun = new System.Windows.Forms.Button();

            this.tableLayoutPanelMain.SuspendLayout();
            this.groupBoxRun.SuspendLayout();
            this.SuspendLayout();

            // tableLayoutPanelMain
            this.tableLayoutPanelMain.ColumnCount = 3;
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanelMain.Controls.Add(this.groupBoxRun, 0, 0);
            this.tableLayoutPanelMain.Controls.Add(this.buttonRun, 1, 1);
            this.tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.tableLayoutPanelMain.Location = new Point(0, 0);
            this.tableLayoutPanelMain.Margin = new Padding(0);
            this.tableLayoutPanelMain.Name = "tableLayoutPanelMain";
            this.tableLayoutPanelMain.RowCount = 2;
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanelMain.Size = new System.Drawing.Size(450, 380);
            this.tableLayoutPanelMain.TabIndex = 5;

            // groupBoxRun
            this.tableLayoutPanelMain.SetColumnSpan(this.groupBoxRun, 3);
            this.groupBoxRun.Controls.Add(this.tableLayoutPanelRun);
            this.groupBoxRun.Dock = DockStyle.Fill;
            this.groupBoxRun.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxRun.Location = new Point(0, 0);
            this.groupBoxRun.Margin = new Padding(0, 0, 0, 10);
            this.groupBoxRun.Name = "groupBoxRun";
            this.groupBoxRun.Padding = new Padding(10);
            this.groupBoxRun.Size = new System.Drawing.Size(450, 329);
            this.groupBoxRun.TabIndex = 1;
            this.groupBoxRun.TabStop = false;

            // tableLayoutPanelRun
            this.tableLayoutPanelRun.AutoScroll = true;
            this.tableLayoutPanelRun.ColumnCount = 7;
            this.tableLayoutPanelRun.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanelRun.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanelRun.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanelRun.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30));
            this.tableLayoutPanelRun.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanelRun.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanelRun.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 15F));
            this.tableLayoutPanelRun.Dock = DockStyle.Fill;
            this.tableLayoutPanelRun.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanelRun.Location = new Point(10, 25);
            this.tableLayoutPanelRun.Name = "tableLayoutPanelRun";
            this.tableLayoutPanelRun.Padding = new Padding(6, 5, 6, 5);
            this.tableLayoutPanelRun.RowCount = 1;
            this.tableLayoutPanelRun.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanelRun.Size = new System.Drawing.Size(430, 294);
            this.tableLayoutPanelRun.TabIndex = 1;

            // buttonRun
            this.buttonRun.Dock = DockStyle.Fill;
            this.buttonRun.Location = new System.Drawing.Point(175, 342);
            this.buttonRun.Name = "buttonRun";
            this.buttonRun.Size = new System.Drawing.Size(100, 35);
            this.buttonRun.TabIndex = 2;
            this.buttonRun.Text = "Run";
            this.buttonRun.UseVisualStyleBackColor = true;
            this.buttonRun.Click += new EventHandler(this.buttonRun_Click);

            // MyRunUserControl
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelMain);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "MyRunUserControl";
            this.Size = new System.Drawing.Size(450, 380);

            this.tableLayoutPanelMain.ResumeLayout(false);
            this.groupBoxRun.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Restores each input control to the state saved by DisableControls. It runs from
        /// ThreadRead's finally on the worker thread, hence the Module1 helper. Every control now
        /// in tableLayoutPanelRun must be a key, or the dictionary lookup throws.
        /// </summary>
        protected virtual void EnableControls()
        {
            foreach (Control c in tableLayoutPanelRun.Controls) 
            {
                Module1.SetControlEnabledThreadSafe(c, _ControlEnable[c]);
            }
        }

        /// <summary>
        /// Records each control's Enabled value before disabling it, so a control that was already
        /// disabled stays disabled after the run.
        /// </summary>
        protected virtual void DisableControls()
        {
            _ControlEnable = new Dictionary<Control, bool>();
            foreach (Control c in tableLayoutPanelRun.Controls)
            {
                _ControlEnable.Add(c, c.Enabled);
                c.Enabled = false;
            }
        }

        protected virtual void UpdateUserControl()
        {
        }

        protected virtual void GetDataFields()
        {
        }

        /// <summary>
        /// Override to do one pass of work on the worker thread; set ErrorCode to Success to have
        /// UpdateUserControl run afterwards.
        /// </summary>
        protected virtual void CallFunction()
        {
        }

        /// <summary>
        /// Worker body: until EventStopCmdThread is set, it calls CallFunction, refreshes on
        /// success, and sleeps 100 ms between passes. An exception ends the loop and is shown in a
        /// message box.
        /// </summary>
        private void ThreadRead()
        {

            _ErrorCode = PRIVOTEC_ErrorCodes.UndefinedError;
            _MethodName = string.Empty;
            
            try
            {
                // A NotSupportedException from registering is ignored so polling still runs.
                MessageBoxManager.Register();
            }
            catch (NotSupportedException)
            {
            }

            
            try
            {
                while (!Privotec.EventStopCmdThread.WaitOne(0, true))
                {
                    CallFunction();

                    if (_ErrorCode == PRIVOTEC_ErrorCodes.Success)
                    {
                        // Invoke blocks the worker until UpdateUserControl finishes on the UI
                        // thread, so the next pass never overlaps a display update.
                        this.Invoke(new MethodInvoker(this.UpdateUserControl));
                    }

                    Thread.Sleep(100);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + "\n\n" + e.ToString(), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // EventCmdThreadStopped, which the Stop branch of buttonRun_Click waits on, is set
                // after OnAfterEnd and before the inputs are re-enabled.
                this.OnAfterEnd();
                Privotec.EventCmdThreadStopped.Set();
                this.EnableControls();
            }
        }

        /// <summary>
        /// Controls added here are the ones DisableControls and EnableControls walk during a run.
        /// </summary>
        public void AddControlToTableLayoutPanel(Control control, int column, int row, int columnSpan)
        {
            this.tableLayoutPanelRun.Controls.Add(control, column, row);
            tableLayoutPanelRun.SetColumnSpan(control, columnSpan);
        }

        protected override void OnValidityChanged(object sender, ValidityChangedEventArgs e)
        {
            base.OnValidityChanged(sender, e);
            // The Run button follows the validity result passed up through the base class.
            this.buttonRun.Enabled = e.AllValid;
        }

        protected virtual void buttonRun_Click(object sender, EventArgs e)
        {
            if (Privotec.CmdThread != null && Privotec.CmdThread.IsAlive)
            {
                // Stop branch: after signalling, the UI thread polls every 100 ms and calls
                // Application.DoEvents, so it keeps handling messages, including Invoke calls the
                // worker may be blocked on. The loop also exits if the thread has died without
                // setting the event.
                Privotec.EventStopCmdThread.Set();
                if (Privotec.CmdThread.IsAlive)
                {
                    while (!Privotec.EventCmdThreadStopped.WaitOne(100, true))
                    {
                        Application.DoEvents();
                        if (!Privotec.CmdThread.IsAlive)
                        {
                            break;
                        }
                    }
                }

                this.buttonRun.Text = "Run";
            }
            else
            {
                _Sample = 0;

                // All five shared events are reset so a signal left from an earlier run, such as a
                // set stop event, doesn't end the new worker at once.
                Privotec.EventCmdThreadStopped.Reset();
                Privotec.EventStopCmdThread.Reset();
                Privotec.EventSuspendCmdThread.Reset();
                Privotec.EventCmdThreadSuspended.Reset();
                Privotec.EventResumeCmdThread.Reset();

                // Inputs are read on the UI thread before the controls are disabled and the worker
                // starts.
                this.GetDataFields();
                this.DisableControls();

                this.OnBeforeBegin();

                Privotec.CmdThread = new Thread(new ThreadStart(this.ThreadRead));
                // The worker formats and parses with en-GB culture whatever the machine's
                // settings.
                Privotec.CmdThread.CurrentCulture = new CultureInfo("en-GB");
                Privotec.CmdThread.CurrentUICulture = new CultureInfo("en-GB");
                Privotec.CmdThread.Start();

                this.buttonRun.Text = "Stop";
            }
        }
    }
}
