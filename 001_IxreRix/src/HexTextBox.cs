/*
 * A TextBox for entering bytes as upper-case hex pairs separated by single spaces, such as "0A FF
 * 10". KeyPress filters keys, performs backspace itself and counts the digits of the current pair
 * in _CharIndex. TextChanged then appends a space once a pair is complete. The _KeyPressed flag is
 * shared by both handlers and by WriteBytes so that the spacing logic stays out while the control
 * rewrites Text itself. Every change to the text and to MaxBytes runs ControlValidation, and
 * ReadBytes and WriteBytes convert between the text and a byte array.
 */
using IxreRix.Events;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxreRix
{
    /// <summary>
    /// Summary description for HexTextBox.
    /// FormatedTextBox.
    /// </summary>
    public class HexTextBox : TextBox
    {
        private Container components;
        private ErrorProvider _ErrorProvider;
        /// <summary>
        /// Number of digits typed in the current pair, from 0 to 2. When it reaches 2, TextChanged
        /// appends a space and resets it to 0.
        /// </summary>
        private int _CharIndex;
        /// <summary>
        /// Re-entry guard. While it is true, TextChanged still validates but skips adding spaces,
        /// so assignments to Text made by this class are not reformatted.
        /// </summary>
        private bool _KeyPressed;
        private bool _BackPressed;
        private bool _SelectPressed;
        private bool _MaxCharLimit;
        /// <summary>
        /// Message shown by the error icon. While it is null, ControlValidation never touches the
        /// ErrorProvider.
        /// </summary>
        private string _ErrorName;
        private ValidityChangedEventHandler _ValidityChanged;
        /// <summary>
        /// Maximum number of bytes, which allows 2 × MaxBytes digits and a formatted length of 3 ×
        /// MaxBytes − 1 characters.
        /// </summary>
        private int _MaxBytes;

        public HexTextBox(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            _ErrorProvider = new ErrorProvider();
            _ErrorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            _ErrorProvider.SetIconPadding(this, 5);

            Dock = DockStyle.Top;
            CharacterCasing = CharacterCasing.Upper;
            // Goes through the setter, so validation runs on the empty text here. No handler can
            // be attached yet, so nothing is reported.
            MaxBytes = 16;
            TextAlign = HorizontalAlignment.Left;

            _CharIndex = 0;
            _KeyPressed = false;
            _BackPressed = false;
            _SelectPressed = false;
            _MaxCharLimit = false;
            // Subscribed only after the setup above, so the initial property assignments do not
            // run the spacing logic.
            KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            TextChanged += new EventHandler(TextBox_TextChanged);
        }

        public HexTextBox()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            InitializeComponent();

            _ErrorProvider = new ErrorProvider();
            _ErrorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            _ErrorProvider.SetIconPadding(this, 5);

            Dock = DockStyle.Top;
            CharacterCasing = CharacterCasing.Upper;
            MaxBytes = 16;
            TextAlign = HorizontalAlignment.Left;

            _CharIndex = 0;
            _KeyPressed = false;
            _BackPressed = false;
            _SelectPressed = false;
            _MaxCharLimit = false;
            KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            TextChanged += new EventHandler(TextBox_TextChanged);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion Component Designer generated code

        #region Properties
        public string ErrorName
        {
            set
            {
                _ErrorName = value;
            }
        }

        /// <summary>
        /// The setter re-runs validation because the limit decides whether the current text is
        /// still valid.
        /// </summary>
        public int MaxBytes
        {
            get
            {
                return _MaxBytes;
            }
            set
            {
                _MaxBytes = value;
                ControlValidation();
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Strips the spaces and parses each following pair of characters in base 16. For example,
        /// "0A FF" gives "0AFF" and then {0x0A, 0xFF}. Empty text returns an empty array, and
        /// MaxBytes is not checked.
        /// </summary>
        public byte[] ReadBytes()
        {
            int i;
            byte[] bytes;
            string digits;

            bytes = new byte[0x0];
            digits = Text.Replace(" ", "");
            // An odd digit count cannot form whole bytes. A non-hex character that gets past the
            // key filter, for example through pasting, makes Convert.ToByte throw instead.
            if ((digits.Length % 2) != 0)
            {
                throw new Exception("Not valid hex values!");
            }

            for (i = 0x0; i < (digits.Length / 0x2); i++)
            {
                // The array grows by one element for each pair, so pair i is stored at index i.
                Array.Resize<byte>(ref bytes, bytes.Length + 0x1);
                bytes[i] = Convert.ToByte(digits.Substring(i << 0x1, 0x2), 0x10);
            }
            return bytes;
        }

        public void WriteBytes(byte[] bytes)
        {
            int i;
            byte byteNew;

            // Keeps TextChanged from adding spaces while the text is rebuilt. Validation still
            // runs on each assignment.
            _KeyPressed = true;
            Text = ("");
            for (i = 0x0; i < (bytes.Length); i++)
            {
                byteNew = bytes[i];
                // Each byte becomes two upper-case digits and a space, so {0x0A, 0xFF} builds "0A
                // FF ".
                Text += (byteNew.ToString("X2") + " ");
            }
            // Removes the trailing space. The check is needed because an empty array leaves Text
            // empty.
            if (Text.Length > 0x0)
            {
                Text = Text.Remove(Text.Length - 0x1, 0x1);
            }
            SelectionStart = 0x0;
            _KeyPressed = false;
        }

        /// <summary>
        /// Text is valid when, after spaces are removed, it is non-empty, has an even digit count
        /// and has at most 2 × MaxBytes digits. For example, with MaxBytes 16 it may have up to 32
        /// digits. The characters themselves are not checked, and the event is raised on every
        /// call, even if the validity has not changed.
        /// </summary>
        private void ControlValidation()
        {
            if (!(string.IsNullOrEmpty(Text.Replace(" ", ""))) && ((Text.Replace(" ", "").Length % 0x2) == 0x0)
                && ((Text.Replace(" ", "").Length <= (_MaxBytes << 0x1))))
            {
                if (!(_ErrorName == null))
                {
                    _ErrorProvider.SetError(this, "");
                }
                raise_ValidityChanged(this, new ValidityChangedEventArgs(true));
            }
            else
            {
                if (!(_ErrorName == null))
                {
                    _ErrorProvider.SetError(this, _ErrorName);
                }
                raise_ValidityChanged(this, new ValidityChangedEventArgs(false));
            }
        }
        #endregion Methods

        #region Events
        public event ValidityChangedEventHandler ValidityChanged
        {
            add
            {
                _ValidityChanged = (ValidityChangedEventHandler)Delegate.Combine(_ValidityChanged, value);
            }
            remove
            {
                _ValidityChanged = (ValidityChangedEventHandler)Delegate.Remove(_ValidityChanged, value);
            }
        }

        /// <summary>
        /// Invokes the attached handlers, if any. It is public, so outside code can raise the event
        /// too.
        /// </summary>
        public void raise_ValidityChanged(object sender, ValidityChangedEventArgs e)
        {
            if (_ValidityChanged != null)
            {
                _ValidityChanged(sender, e);
            }
        }
        #endregion Events

        #region EventHandlers
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!_KeyPressed)
            {
                _KeyPressed = true;
                // Lets through 0–9, A–F, a–f and control characters, and suppresses every other
                // key. Lower-case letters are shown in upper case because of
                // CharacterCasing.Upper.
                if (!(char.IsDigit(e.KeyChar) || ((char)0x41 <= e.KeyChar) && ((char)0x46 >= e.KeyChar) || ((char)0x61 <= e.KeyChar) && ((char)0x66 >= e.KeyChar) || (char.IsControl(e.KeyChar))))
                {
                    e.Handled = true;
                    _KeyPressed = false;
                    return;
                }
                // True when the text already has its full formatted length. For example, with
                // MaxBytes 16 that is 16 × 3 − 1 = 47 characters.
                _MaxCharLimit = Text.Length >= ((_MaxBytes * 0x3) - 0x1);
                // Also true when the text is empty and nothing is selected, since 0 equals 0. That
                // sends a backspace on empty text to the clearing branch instead of to Remove.
                _SelectPressed = (SelectionLength == Text.Length);
                // Backspace always works on the end of the text, wherever the caret is.
                if (e.KeyChar == (char)0x8)
                {
                    if (_SelectPressed)
                    {
                        Text = "";
                        e.Handled = true;
                    }
                    else if (Text.EndsWith(" "))
                    {
                        // Removes the trailing space and the digit before it. For example, "0A "
                        // becomes "0", which leaves one digit in the pair.
                        Text = Text.Remove(Text.Length - 0x2, 0x2);
                        SelectionStart = Text.Length;
                        _CharIndex = 0x1;
                        e.Handled = true;
                    }
                    else
                    {
                        // Removes one character. For example, "0A F" becomes "0A ", which starts a
                        // new pair.
                        Text = Text.Remove(Text.Length - 0x1, 0x1);
                        SelectionStart = Text.Length;
                        _CharIndex = 0x0;
                        e.Handled = true;
                    }
                }
                else if (_MaxCharLimit)
                {
                    e.Handled = true;
                }
                else
                {
                    // When all the text is selected, the typed character replaces it, so the pair
                    // count restarts at one.
                    if (_SelectPressed)
                    {
                        _CharIndex = 0x1;
                    }
                    else
                    {
                        // Counts up from 0 to 1 to 2 and stays at 2. TextChanged resets it after
                        // adding the space.
                        _CharIndex = (0x1 >= _CharIndex) ? 0x1 + _CharIndex : _CharIndex;
                    }
                    _KeyPressed = true;
                }
                // Cleared so that the TextChanged raised when the TextBox inserts the accepted
                // character can run the spacing logic.
                _KeyPressed = false;
            }
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Runs before the guard, so text set by the class itself is validated too.
            ControlValidation();
            if (!_KeyPressed)
            {
                _KeyPressed = true;
                if (0x2 == _CharIndex)
                {
                    _CharIndex = 0x0;
                    // Adds no space after the last allowed pair. For example, with MaxBytes 16, 32
                    // digits give 47 characters and the text stays as it is.
                    if (Text.Length < ((_MaxBytes * 0x3) - 0x1))
                    {
                        // This assignment raises TextChanged again. The guard set above limits
                        // that inner call to validation only.
                        Text += (" ");
                    }
                    // Moves the caret to the end so typing continues after the new space.
                    SelectionStart = Text.Length;
                }
                _KeyPressed = false;
            }
        }
        #endregion EventHandlers

        #region Destructor
        /// <summary>
        /// Releases the components container when disposing explicitly, and calls the base Dispose
        /// even if that release throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
        #endregion Destructor
    }
}
