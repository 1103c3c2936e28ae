namespace IxreRix.Utilities
{
    // The delegates through which Module1's thread-safe helpers Invoke the UI thread.
    public delegate void SetControlEnableDelegate(System.Windows.Forms.Control c, bool b);
    public delegate bool GetCheckBoxCheckedDelegate(System.Windows.Forms.CheckBox cb);
    public delegate int GetComboBoxSelectedIndexDelegate(System.Windows.Forms.ComboBox cb);
    public delegate string GetTextBoxTextDelegate(System.Windows.Forms.TextBox tb);
    public delegate void SetGroupBoxControlsEnableDelegate(System.Windows.Forms.GroupBox gb, bool b);
    public delegate void SetLabelTextDelegate(System.Windows.Forms.Label l, string str);
    public delegate void SetTextBoxTextDelegate(System.Windows.Forms.TextBox tb, string str);
    public delegate void WriteHexTextBoxBytesDelegate(IxreRix.HexTextBox hb, byte[] b);
}
