/*
 * A drop-down list of integer-keyed strings that reports whether its selection is valid. With
 * DisplayMember "Value" and ValueMember "Key", a data source of KeyValuePair<int, string> items
 * shows the strings and yields the int as SelectedValue. Match looks an entry up by text or key in
 * ItemsCollection, sets or clears an ErrorProvider message and raises ValidityChanged. A change of
 * selection clears the error and reports valid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Text.RegularExpressions;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;

namespace IxreRix
{
    public partial class MyComboBox : ComboBox
    {
        #region Constructor, Destructor, Initializer

        /// <summary>
        /// Adds the combo to the designer container for disposal, then does the same setup as the
        /// parameterless constructor. DropDownList stops free typing, and the error icon sits to
        /// the left, vertically centred, with 5 pixels of padding.
        /// </summary>
        public MyComboBox(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.Dock = DockStyle.Top;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FormattingEnabled = true;
            this.DisplayMember = "Value";
            this.ValueMember = "Key";
            _errorProvider = new ErrorProvider();
            _errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            _errorProvider.SetIconPadding(this, 5);
            this.SelectedValueChanged += new System.EventHandler(this.MyComboBox_SelectedValueChanged);
        }
        public MyComboBox()
        {
            InitializeComponent();
            this.Dock = DockStyle.Top;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.FormattingEnabled = true;
            this.DisplayMember = "Value";
            this.ValueMember = "Key";
            _errorProvider = new ErrorProvider();
            _errorProvider.SetIconAlignment(this, ErrorIconAlignment.MiddleLeft);
            _errorProvider.SetIconPadding(this, 5);
            this.SelectedValueChanged += new System.EventHandler(this.MyComboBox_SelectedValueChanged);
        }
        // Destructor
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

        /// <summary>
        /// Mono binds a data source only if the combo reaches a BindingContext at that moment, so
        /// a list given before the combo had a parent stays empty: bind it once it has one.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Rebinding only when no items were loaded keeps a combo that is already bound from
            // reloading on every parent change.
            if (DataSource != null && Items.Count == 0)
            {
                OnBindingContextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// The list that Match searches, which must be set before Match is called. Setting it does
        /// not change the items shown.
        /// </summary>
        public System.Collections.Generic.List<KeyValuePair<int, string>> ItemsCollection
        {
            get
            {
                return this._ItemsCollection;
            }

            set
            {
                this._ItemsCollection = value;
            }
        }
        /// <summary>
        /// Returns the first entry whose text equals value exactly, case-sensitively, then clears
        /// the error and raises ValidityChanged with true. With no match it shows the exception's
        /// message as the error, raises ValidityChanged with false and then throws, so callers must
        /// catch.
        /// </summary>
        public KeyValuePair<int, string> Match(string value)
        {
            foreach (KeyValuePair<int, string> item in ItemsCollection)
            {
                if (item.Value == value)
                {
                    _errorProvider.SetError(this, string.Empty);
                    raise_ValidityChanged(this, new Events.ValidityChangedEventArgs(true));
                    return item;
                }
            }
            // Not found, create and throw new exception
            MyComboBoxValueNotFoundException e = new MyComboBoxValueNotFoundException();
            _errorProvider.SetError(this, e.Message);
            raise_ValidityChanged(this, new Events.ValidityChangedEventArgs(false));
            throw e;
        }
        /// <summary>
        /// Works like the text lookup but compares keys. A missing key throws
        /// MyComboBoxKeyNotFoundException after reporting invalid.
        /// </summary>
        public KeyValuePair<int, string> Match(int key)
        {
            foreach (KeyValuePair<int, string> item in ItemsCollection)
            {
                if (item.Key == key)
                {
                    _errorProvider.SetError(this, string.Empty);
                    raise_ValidityChanged(this, new Events.ValidityChangedEventArgs(true));
                    return item;
                }
            }
            // Not found, create and throw new exception
            MyComboBoxKeyNotFoundException e = new MyComboBoxKeyNotFoundException();
            _errorProvider.SetError(this, e.Message);
            raise_ValidityChanged(this, new Events.ValidityChangedEventArgs(false));
            throw e;
        }
        #endregion

        #region Events

        // Manual override of declaration
        public event Events.ValidityChangedEventHandler ValidityChanged
        {
            // Adding a handler at once raises the event with true to every subscribed handler, not
            // just the new one, so the control reads as valid from the start.
            add
            {
                _ValidityChanged += value;
                // Invoke immediately to check using the current value.
                _ValidityChanged(this, new Events.ValidityChangedEventArgs(true));
            }
            remove
            {
                _ValidityChanged -= value;
            }
        }
        private Events.ValidityChangedEventHandler _ValidityChanged;
        /// <summary>
        /// Raises the event only when a handler is attached, passing sender and arguments through
        /// unchanged.
        /// </summary>
        public void raise_ValidityChanged(object sender, Events.ValidityChangedEventArgs e)
        {
            if (_ValidityChanged != null)
                _ValidityChanged(sender, e);
        }

        /// <summary>
        /// Any change of selection, whether by the user or by code, clears the error message and
        /// reports valid.
        /// </summary>
        protected virtual void MyComboBox_SelectedValueChanged(object sender, System.EventArgs e)
        {
            _errorProvider.SetError(this, string.Empty);
            raise_ValidityChanged(this, new Events.ValidityChangedEventArgs(true));
        }
        #endregion

        #region Fields

        private System.ComponentModel.Container components = null;
        private ErrorProvider _errorProvider;
        private System.Collections.Generic.List<KeyValuePair<int, string>> _ItemsCollection;
        #endregion
    }
}
