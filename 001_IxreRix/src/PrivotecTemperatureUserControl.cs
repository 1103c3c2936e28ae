/*
 * Shows the device temperature on a large label, read on a worker thread that the Load handler
 * creates and starts through the message queue; the read is handed to Privotec.PollCmdThread as a
 * delegate that returns the library error for the result code.
 */
using System;
using System.Threading;
using System.Globalization;

namespace IxreRix
{
    public partial class PrivotecTemperatureUserControl : MyBaseUserControl
    {
        public PrivotecTemperatureUserControl(string Command) : base()
        {
            InitializeComponent();
        }

        private void PrivotecTemperatureUserControl_Load(object sender, EventArgs e)
        {
            // Clears any signal left on the shared Privotec events before the new thread is made.
            Privotec.EventCmdThreadStopped.Reset();
            Privotec.EventStopCmdThread.Reset();
            Privotec.EventSuspendCmdThread.Reset();
            Privotec.EventCmdThreadSuspended.Reset();
            Privotec.EventResumeCmdThread.Reset();
            Privotec.CmdThread = new Thread(ThreadGet);
            // Code on this thread formats numbers by en-GB rules, with a point as decimal
            // separator.
            Privotec.CmdThread.CurrentCulture = new CultureInfo("en-GB");
            Privotec.CmdThread.CurrentUICulture = new CultureInfo("en-GB");
            // Started after Load: under Mono, InvokeRequired holds once the window is made.
            BeginInvoke(new System.Windows.Forms.MethodInvoker(Privotec.CmdThread.Start));
        }

        private unsafe void ThreadGet()
        {
            Privotec.PollCmdThread(this, delegate
            {
                double dTemperature;
                PRIVOTEC_ErrorCodes eErrorCode = Module1.BLUEBOX_GetTemperature(Privotec.Handle, &dTemperature);
                // The label changes only on success; a failed read leaves the last text, which is
                // "-- °C" at first.
                if (eErrorCode == PRIVOTEC_ErrorCodes.Success)
                {
                    Module1.SetLabelTextThreadSafe(labelTemperature, string.Format("{0:0.0} °C", dTemperature));
                }
                return Privotec.GetLibraryError("GetTemperature", eErrorCode);
            });
        }
    }
}
