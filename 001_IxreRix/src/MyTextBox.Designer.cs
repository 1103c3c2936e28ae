using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.Win32;

namespace IxreRix
{
    public partial class MyTextBox : TextBox
    {
        #region Constructor, Destructor, Initializer

        public MyTextBox(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.Dock = DockStyle.Top;
            _errorProvider = new ErrorProvider();
            _errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            _errorProvider.SetIconPadding(this, 5);
            this.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
        }
        public MyTextBox()
        {
            InitializeComponent();
            this.Dock = DockStyle.Top;
            _errorProvider = new ErrorProvider();
            _errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            _errorProvider.SetIconPadding(this, 5);
            this.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
        }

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
            }
            else
                base.Dispose(false);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        #region Methods

        public string ErrorName
        {
            set
            {
                this._ErrorName = value;
            }
        }
        public string ErrorMatch
        {
            set
            {
                this._ErrorMatch = value;
            }
        }
        #endregion

        #region Events

        // Manual override.
        public event Events.ValidityChangedEventHandler ValidityChanged
        {
            add
            {
                _ValidityChanged += value;
            }
            remove
            {
                _ValidityChanged -= value;
            }
        }

        private Events.ValidityChangedEventHandler _ValidityChanged;
        public void raise_ValidityChanged(object sender, Events.ValidityChangedEventArgs e)
        {
            if (_ValidityChanged != null)
                _ValidityChanged(sender, e);
        }

        protected virtual void TextBox_TextChanged(object sender, System.EventArgs e)
        {
            

            if( (_ErrorMatch != null) && (_ErrorName != null))
            {
                if (!Regex.IsMatch(this.Text, _ErrorMatch))
                {
                    _errorProvider.SetError(this, _ErrorName);
                    raise_ValidityChanged(this, new Events.ValidityChangedEventArgs(false));
                }
            
                else
                {
                    _errorProvider.SetError(this, string.Empty);
                     raise_ValidityChanged(this, new Events.ValidityChangedEventArgs(true));
                }
            }
            else
            {
                _errorProvider.SetError(this, string.Empty);
                raise_ValidityChanged(this, new Events.ValidityChangedEventArgs(true));

            }

        }

        #endregion

        #region Fields

        private System.ComponentModel.Container components = null;
        private ErrorProvider _errorProvider;
        string _ErrorName;
        string _ErrorMatch;
        #endregion
    }
}
