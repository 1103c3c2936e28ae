using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BLUEBOX.Tests
{
    /// <summary>
    /// Test helpers for the WinForms programs under Xvfb: pumping messages while a worker runs,
    /// closing message boxes and modal dialogs (recording their
    /// text) from any thread, and the field file that
    /// the reader stand-in reads at BLUEBOX_Open.
    /// </summary>
    static class Ui
    {
        public static readonly List<string> Messages = new List<string>();

        static Ui()
        {
            // The simulated bus of every test: the first reader (an INDUSTRIAL UHF reader of
            // firmware 3.02) answers address 255, a converter sits at address 2, a KL EXT reader at 3,
            // an LF reader at 4 (read once, at the library's first call).
            Environment.SetEnvironmentVariable("BLUEBOX_BUS", "255:INDUSTRIAL/UHF/LONG/QUAD/3/2,2:CONVERTER,3:KLEXT/LF/SHORT/SINGLE,4:INDUSTRIAL/LF/SHORT/SINGLE");
            // The pointer goes to the screen's far corner, where no window of the tests comes:
            // Mono's X11 driver starts and stops one hover timer for all threads on the pointer's
            // enter, leave and motion events, without a lock, so a box that a worker thread shows
            // under the pointer races the test thread's message loop (KillTimer: key null). It is
            // moved through Mono's own display connection: a connection of the tests' own, closed
            // as the last client, had Xvfb reset while Mono connected ("Could not open display").
            Cursor.Position = new System.Drawing.Point(Screen.PrimaryScreen.Bounds.Right - 1, Screen.PrimaryScreen.Bounds.Bottom - 1);
        }

        static readonly System.Threading.Timer Closer = new System.Threading.Timer(_ => CloseMessageBoxes(), null, 100, 100);

        static readonly HashSet<Form> Closing = new HashSet<Form>();
        static readonly HashSet<Form> Read = new HashSet<Form>();
        static readonly HashSet<Form> Closed = new HashSet<Form>();

        /// <summary>
        /// Finds the modal forms from the timer's thread; reads each once and closes it on its own
        /// thread (the UI may be touched from no other), again at the next tick while it stays up.
        /// A form is asked only until its FormClosed, under the lock that its FormClosed handler
        /// takes: its handle, destroyed after FormClosed, still stands when BeginInvoke posts to it
        /// (BeginInvoke on a form without one would create it on the timer's thread).
        /// </summary>
        static void CloseMessageBoxes()
        {
            Form[] forms;
            lock (Application.OpenForms) forms = Application.OpenForms.Cast<Form>().ToArray();
            foreach (Form form in forms.Where(f => f.Modal && f.IsHandleCreated && f.Visible))
            {
                lock (Closing)
                {
                    if (Closed.Contains(form) || !Closing.Add(form)) continue;
                    try { form.BeginInvoke(new Action(() => Close(form))); } catch (InvalidOperationException) { }
                }
            }
        }

        static void Close(Form form)
        {
            FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            string text = message != null ? (string)message.GetValue(form) : form.Text + ": " + Texts(form);
            lock (Messages) { if (Read.Add(form)) { Messages.Add(text); form.FormClosed += (s, e) => { lock (Closing) Closed.Add(form); }; } }
            form.Close();
            lock (Closing) Closing.Remove(form);
        }

        static string Texts(Control control)
        {
            return string.Join(" ", control.Controls.Cast<Control>().Select(c => c.Text + " " + Texts(c)));
        }

        /// <summary>Texts of the message boxes and dialogs shown (and closed) since the last call, one a box.</summary>
        public static string[] TakeMessages()
        {
            lock (Messages) { string[] all = Messages.ToArray(); Messages.Clear(); return all; }
        }

        /// <summary>
        /// Application.DoEvents, passing over Mono's ErrorProvider blink timer, which goes on
        /// ticking on the error window of a form already closed and throws there.
        /// </summary>
        public static void DoEvents()
        {
            try
            {
                Application.DoEvents();
            }
            catch (Exception e) when (e.StackTrace != null && e.StackTrace.Contains("ErrorProvider"))
            {
            }
        }

        /// <summary>
        /// Clicks a panel's button and waits for the end of the worker it starts (the thread that
        /// raises the panel's AfterEnd): its controls are given back and its boxes closed. The
        /// button alone tells nothing: a field the worker writes turns it on before the worker ends.
        /// </summary>
        public static void Press(Button button)
        {
            Control panel = button;
            while (!(panel is IxreRix.MyBaseUserControl)) panel = panel.Parent;
            Thread worker = null;
            IxreRix.AfterEndEventHandler ended = (sender, e) => worker = Thread.CurrentThread;
            ((IxreRix.MyBaseUserControl)panel).AfterEnd += ended;
            button.PerformClick();
            Assert.True(WaitFor(() => worker != null && !worker.IsAlive));
            ((IxreRix.MyBaseUserControl)panel).AfterEnd -= ended;
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>Writes the tags in the reader's field ("type antenna input ID [memory]" lines).</summary>
        public static void Field(params string[] tags)
        {
            string path = Path.Combine(Path.GetTempPath(), "bluebox-field-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".txt");
            File.WriteAllLines(path, tags);
            Environment.SetEnvironmentVariable("BLUEBOX_FIELD", path);
        }

        /// <summary>A file that stands for a serial device: the stand-in opens a port that exists.</summary>
        public static string SerialPort()
        {
            string path = Path.Combine(Path.GetTempPath(), "bluebox-ttyS" + System.Diagnostics.Process.GetCurrentProcess().Id);
            File.WriteAllText(path, "");
            return path;
        }
    }

    /// <summary>BLUEBOX Show's connection to the simulated reader, as its main window opens it.</summary>
    static unsafe class Reader
    {
        public static void Connect(byte address = 255)
        {
            StopPolling();
            if (IxreRix.Privotec.Handle == null)
            {
                IxreRix.Privotec.Handle = (int*)Marshal.AllocHGlobal(4);
            }
            sbyte* channel = Module1.CreateSByteFromString("RS232");
            sbyte* settings = Module1.CreateSByteFromString(Ui.SerialPort() + ",19200,8,n,1,5,60000");
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Module1.BLUEBOX_Init(IxreRix.Privotec.Handle));
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Module1.BLUEBOX_SetAddress(IxreRix.Privotec.Handle, address));
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Module1.BLUEBOX_SetChannel(IxreRix.Privotec.Handle, channel, settings));
            Assert.Equal(BLUEBOX_ErrorCodes.BLUEBOX_ERROR_NONE, Module1.BLUEBOX_Open(IxreRix.Privotec.Handle));
            Module1.FreeIntPtrSBytePointer(channel);
            Module1.FreeIntPtrSBytePointer(settings);
        }

        /// <summary>
        /// Stops a live panel that a failed test left polling (or suspended), as the router stops
        /// it: its thread would keep the test host from ending.
        /// </summary>
        static void StopPolling()
        {
            if (IxreRix.Privotec.CmdThread != null && IxreRix.Privotec.CmdThread.IsAlive)
            {
                IxreRix.Privotec.EventStopCmdThread.Set();
                IxreRix.Privotec.EventResumeCmdThread.Set();
                Ui.WaitFor(() => !IxreRix.Privotec.CmdThread.IsAlive, 5000);
            }
        }

        public static void Disconnect()
        {
            StopPolling();
            Module1.BLUEBOX_Close(IxreRix.Privotec.Handle);
            Module1.BLUEBOX_End(IxreRix.Privotec.Handle);
        }
    }
}
