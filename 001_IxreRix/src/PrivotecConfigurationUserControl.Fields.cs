/*
 * Declares the panel's controls and the state shared by the UI and worker threads. That state is
 * the general-parameter block, which reads replace and the Write button packs in place, plus the
 * serial settings kept as text for the event raised after a successful write.
 */
#region using
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace IxreRix
{
  public partial class PrivotecConfigurationUserControl : MyBaseUserControl
  {
    #region private class members
    #region default form designer generated member declarations

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelMain;
    private System.Windows.Forms.GroupBox groupBoxConfig;
    private System.Windows.Forms.Button buttonRead;
    private System.Windows.Forms.Button buttonWrite;
    private System.Windows.Forms.Button buttonDefault;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelConfig;
    private MyComboBox myComboBoxAddress;
    private MyComboBox myComboBoxBaudRate;
    private MyComboBox myComboBoxDataBits;
    private MyComboBox myComboBoxStopBits;
    private MyComboBox myComboBoxParity;
    private MyLabel myLabelAddress;
    private MyLabel myLabelBaudRate;
    private MyLabel myLabelDataBits;
    private MyLabel myLabelStopBits;
    private MyLabel myLabelParity;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private MyLabel myLabelInhibitTime;
    private MyComboBox myComboBoxInhibitTime;
    private MyLabel myLabelHoldTime;
    private MyComboBox myComboBoxHoldTime;
    private MyLabel myLabelTriggerTime;
    private MyComboBox myComboBoxTriggerTime;
    private MyLabel myLabelGateTime;
    private MyComboBox myComboBoxGateTime;
    private MyLabel myLabelDebounceTime;
    private MyComboBox myComboBoxDebounceTime;
    private MyLabel myLabelNibbleCoding;
    private MyComboBox myComboBoxNibbleCoding;
    private MyLabel myLabelLFGain;
    private MyComboBox myComboBoxLFGain;
    private MyLabel myLabelNewLineCh;
    private MyComboBox myComboBoxNewLineCh;
    private MyLabel myLabelCodeLength;
    private MyComboBox myComboBoxCodeLength;
    private MyLabel myLabelFilterTime;
    private MyComboBox myComboBoxFilterTime;
    private MyLabel myLabelFlags;
    /// <summary>
    /// Check box n maps to bit n of byte 6. Bit 0 is stored inverted, so a checked first box means
    /// that bit is clear.
    /// </summary>
    private MyCheckBox[] myCheckBoxFlags;
    private MyLabel myLabelUHFTagType;
    /// <summary>
    /// Check box n maps to bit 1 &lt;&lt; n of byte 4, which is set when the box is checked.
    /// </summary>
    private MyCheckBox[] myCheckBoxUHFTagType;
    private MyLabel[] myLabelTimeout;
    /// <summary>
    /// Combo n covers the whole of byte 3 + n and uses its SelectedIndex as the raw byte value.
    /// </summary>
    private MyComboBox[] myComboBoxTimeout;
    private MyLabel[] myLabelTimeoutSeconds;
    #endregion default form designer generated member declarations

    private MyLabel myLabelHFTagType;
    /// <summary>
    /// Check box n maps to bit 0x10 &lt;&lt; n of byte 4, stored inverted: a checked box means the
    /// bit is clear.
    /// </summary>
    private MyCheckBox[] myCheckBoxHFTagType;
    string _szCommand;
    bool _fPassThrough;

    /// <summary>
    /// A successful read replaces this with a new 8-byte array on the worker thread.
    /// buttonWrite_Click packs into it before the write thread copies it out.
    /// </summary>
    byte[] _abGeneralParameters;
    /// <summary>
    /// These strings hold the combo display text, captured on the UI thread before a write so the
    /// write thread can pass them to OnAfterCfg.
    /// </summary>
    string _szAddress;
    string _szBaudRate;
    string _szDataBits;
    string _szStopBits;
    string _szParity;
    #endregion
  }
}
