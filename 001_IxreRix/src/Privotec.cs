/*
 * Keeps process-wide reader state in static fields: a growable list of firmware release strings,
 * serial number, tag type, id bytes, caption, sub-reader counts and a DataSet of readers. It also
 * holds the command thread and five events that steer it. The private constructor keeps outside
 * code from making an instance, so every thread reads and writes the same values without locking.
 * Clear resets most reader fields between reads, and GetLibraryError turns library codes into
 * text. ShowLibraryError and PollCmdThread show that text through ShowMessage on the owner's UI
 * thread.
 */
namespace IxreRix
{
    using System;
    using System.Data;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    public class Privotec : IDisposable
    {
        // Fields
        public static Thread CmdThread;
        public static unsafe int* Handle;
        /// <summary>
        /// Index 0 starts and resets as the "???" placeholder, and AddFwRelease appends after it.
        /// Real releases therefore begin at index 1 unless set_FwRelease overwrites index 0.
        /// </summary>
        private static string[] _FwRelease;
        private static string _Caption;
        private static byte[] _Id;
        private static DataSet _Readers;
        private static string _SerialNumber;
        private static int _SubReadersNum;
        private static int _SubReadersUpg;
        private static string _TagType;
        /// <summary>
        /// All five events are manual-reset and start unsignaled. Once set, each stays set until
        /// someone calls Reset, which PollCmdThread does only for EventResumeCmdThread.
        /// </summary>
        public static ManualResetEvent EventCmdThreadStopped;
        public static ManualResetEvent EventCmdThreadSuspended;
        public static ManualResetEvent EventResumeCmdThread;
        public static ManualResetEvent EventStopCmdThread;
        public static ManualResetEvent EventSuspendCmdThread;

        // Methods
        static Privotec()
        {
            EventStopCmdThread = new ManualResetEvent(false);
            EventCmdThreadStopped = new ManualResetEvent(false);
            EventSuspendCmdThread = new ManualResetEvent(false);
            EventCmdThreadSuspended = new ManualResetEvent(false);
            EventResumeCmdThread = new ManualResetEvent(false);
            CmdThread = null;
            _Readers = new DataSet();
            _FwRelease = new string[1];
            _FwRelease[0] = "???";
            _SerialNumber = null;
            _TagType = null;
            _Id = null;
            _Caption = "???";
            _SubReadersNum = 0;
            _SubReadersUpg = 0;
        }

        private Privotec()
        {
        }

        /// <summary>
        /// Grows the array by one and writes Text into the new last slot. Example: after Clear the
        /// array is ["???"], and AddFwRelease("A") gives ["???", "A"] with length 2. If the array
        /// were null, Array.Resize makes a one-slot array and Text lands at index 0.
        /// </summary>
        public static void AddFwRelease(string Text)
        {
            if (_FwRelease == null)
            {
                Array.Resize<string>(ref _FwRelease, 1);
            }
            else
            {
                Array.Resize<string>(ref _FwRelease, _FwRelease.Length + 1);
            }
            _FwRelease[_FwRelease.Length - 1] = Text;
        }

        /// <summary>
        /// Shrinks the release list back to its single "???" slot and resets the other fields to
        /// their startup values. TagType, Readers, the command thread and its events are left as
        /// they are.
        /// </summary>
        public static void Clear()
        {
            Array.Resize<string>(ref _FwRelease, 1);
            _FwRelease[0] = "???";
            _SerialNumber = null;
            _Id = null;
            _Caption = "???";
            _SubReadersNum = 0;
            _SubReadersUpg = 0;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns an empty string only for PRIVOTEC_ERROR_NONE. Tag, connection and communication
        /// errors omit cmd. Any other code names cmd, e.g. cmd "Open" with PRIVOTEC_ERROR_FILE gives
        /// "PRIVOTECLib.dll Error.\n\nPRIVOTECLib::Open: File error!". Codes not listed fall through
        /// to "Undefined error!".
        /// </summary>
        public static string GetLibraryError(string cmd, PRIVOTEC_ErrorCodes eErrorCode)
        {
            string str = string.Empty;
            switch (eErrorCode)
            {
                // For codes whose text includes cmd, a null cmd concatenates as empty.
                // PRIVOTEC_ERROR_FILE then gives "PRIVOTECLib.dll Error.\n\nPRIVOTECLib::: File
                // error!".
                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_FILE:
                    str = ("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::" + cmd) + ": File error!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_ALLOCATION:
                    str = ("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::" + cmd) + ": Allocation error!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_TAG:
                    str = "Tag error!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_TAGNOTFOUND:
                    str = "Tag not found!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_COMMANDNOTSUPPORTED:
                    str = ("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::" + cmd) + ": Command not supported by the reader!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_MEMORY:
                    str = ("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::" + cmd) + ": Memory allocation error!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_CONNECTION:
                    str = "Connection error!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_COMMUNICATION:
                    str = "Communication error!";
                    return str;

                // Like the tag and connection cases, the timeout text leaves out cmd.
                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_COMMSTOP:
                    str = "Communication timeout error!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR:
                    str = ("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::" + cmd) + ": Generic error!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_PARAMETER:
                    str = ("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::" + cmd) + ": Invalid parameters error!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_CHANNEL:
                    str = ("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::" + cmd) + ": Invalid channel error!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_HANDLE:
                    str = ("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::" + cmd) + ": Invalid handle error!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_INIT:
                    str = ("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::" + cmd) + ": Initialization error!";
                    return str;

                case PRIVOTEC_ErrorCodes.PRIVOTEC_ERROR_NONE:
                    return str;
            }
            return (("PRIVOTECLib.dll Error.\n\nPRIVOTECLib::" + cmd) + ": Undefined error!");
        }

        /// <summary>
        /// Shows nothing for PRIVOTEC_ERROR_NONE because its text is empty. Every other code
        /// produces a box with the Hand icon, and the caller waits until that box is closed.
        /// </summary>
        public static void ShowLibraryError(string cmd, PRIVOTEC_ErrorCodes eErrorCode, Control owner)
        {
            string str = GetLibraryError(cmd, eErrorCode);
            if (!string.IsNullOrEmpty(str))
            {
                ShowMessage(owner, str, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Shows a box titled with the owner's Text on the owner's UI thread, also when a worker
        /// asks (Invoke waits until it is closed): under Mono a box shown on a worker disables,
        /// repaints and enables every open form from that worker, racing the forms' own thread.
        /// </summary>
        private static void ShowMessage(Control owner, string text, MessageBoxIcon icon)
        {
            MethodInvoker show = () => MessageBox.Show(text, owner.Text, MessageBoxButtons.OK, icon);
            if (owner.InvokeRequired)
            {
                owner.Invoke(show);
            }
            else
            {
                show();
            }
        }

        /// <summary>
        /// The loop of a live panel's command thread (CmdThread): poll every 100 ms until
        /// EventStopCmdThread, park while EventSuspendCmdThread asks (EventCmdThreadSuspended, then
        /// wait for EventResumeCmdThread), and stop at the first library error, shown once. poll
        /// shows the values it reads and returns GetLibraryError's text for its call (empty on
        /// success). EventCmdThreadStopped is set on every way out.
        /// </summary>
        public static void PollCmdThread(Control owner, Func<string> poll)
        {
            string str;
            try
            {
                // If Register throws NotSupportedException, it is swallowed and polling still
                // starts.
                MessageBoxManager.Register();
            }
            catch (NotSupportedException)
            {
            }
            try
            {
                // WaitOne with a zero timeout only tests the event, so each pass checks stop and
                // then suspend without blocking. Stop stays set after the loop ends, so
                // EventStopCmdThread and EventCmdThreadStopped must be Reset before a new thread
                // starts, or the next loop exits at once.
                while (!EventStopCmdThread.WaitOne(0, true))
                {
                    if (EventSuspendCmdThread.WaitOne(0, true))
                    {
                        // While parked, the thread spins in 10 ms sleeps and does not test
                        // EventStopCmdThread, so a stop takes effect only after a resume.
                        // EventSuspendCmdThread is not reset here. If it is still set when
                        // EventResumeCmdThread arrives, the next pass parks again, so the
                        // controller resets it before resuming.
                        EventCmdThreadSuspended.Set();
                        while (!EventResumeCmdThread.WaitOne(0, true))
                        {
                            Thread.Sleep(10);
                        }
                        // Resetting the resume event here makes each Set release exactly one park.
                        // Without it, a later suspend would pass straight through.
                        EventResumeCmdThread.Reset();
                        continue;
                    }
                    // The 100 ms sleep comes after the poll, so an error text appears at least 100
                    // ms after poll returns.
                    str = poll();
                    Thread.Sleep(100);
                    if (!string.IsNullOrEmpty(str))
                    {
                        // Stop is set before the box appears, so the loop ends as soon as
                        // ShowMessage returns after the user closes the box.
                        EventStopCmdThread.Set();
                        ShowMessage(owner, str, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from poll or from the event calls ends polling. It shows the
                // message followed by the full exception text, under the Error icon rather than
                // Hand.
                ShowMessage(owner, e.Message + "\n\n" + e.ToString(), MessageBoxIcon.Error);
            }
            finally
            {
                EventCmdThreadStopped.Set();
            }
        }

        /// <summary>
        /// Only the upper bound is checked here: an index at or past the length throws
        /// ArgumentOutOfRangeException. A negative index fails in the array access with
        /// IndexOutOfRangeException instead.
        /// </summary>
        public static string get_FwRelease(int Index)
        {
            if (Index >= _FwRelease.Length)
            {
                throw new ArgumentOutOfRangeException();
            }
            return _FwRelease[Index];
        }

        /// <summary>
        /// Uses the same bounds rule as get_FwRelease. It replaces an existing entry and never
        /// grows the list, which only AddFwRelease does.
        /// </summary>
        public static void set_FwRelease(int Index, string Text)
        {
            if (Index >= _FwRelease.Length)
            {
                throw new ArgumentOutOfRangeException();
            }
            _FwRelease[Index] = Text;
        }

        // Properties
        public static string Caption
        {
            get
            {
                return _Caption;
            }
            set
            {
                _Caption = value;
            }
        }

        /// <summary>
        /// The array is stored and returned by reference, so a change to its bytes by any holder is
        /// seen by all of them. Clear sets it to null.
        /// </summary>
        public static byte[] Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        /// <summary>
        /// The getter throws NullReferenceException while the set is null. Assigning null stores
        /// null, so the next read throws. Assigning a DataSet replaces the shared one for every
        /// caller.
        /// </summary>
        public static DataSet Readers
        {
            get
            {
                if (_Readers == null)
                {
                    throw new NullReferenceException();
                }
                return _Readers;
            }
            set
            {
                if (_Readers == null)
                {
                    _Readers = new DataSet();
                }
                _Readers = value;
            }
        }

        public static string SerialNumber
        {
            get
            {
                return _SerialNumber;
            }
            set
            {
                _SerialNumber = value;
            }
        }

        /// <summary>
        /// Both counters start at 0, and Clear sets them back to 0. Assignment makes no range
        /// check.
        /// </summary>
        public static int SubReadersNum
        {
            get
            {
                return _SubReadersNum;
            }
            set
            {
                _SubReadersNum = value;
            }
        }

        public static int SubReadersUpg
        {
            get
            {
                return _SubReadersUpg;
            }
            set
            {
                _SubReadersUpg = value;
            }
        }

        /// <summary>
        /// TagType starts null and, unlike the other reader fields, survives Clear.
        /// </summary>
        public static string TagType
        {
            get
            {
                return _TagType;
            }
            set
            {
                _TagType = value;
            }
        }
    }
}
