using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxreRix.Events;

namespace IxreRix.Events
{
    public delegate void ValidityChangedEventHandler(object sender, ValidityChangedEventArgs e);
}

namespace IxreRix
{
    public delegate void BeforeBeginEventHandler(object sender, EventArgs e);
    public delegate void AfterEndEventHandler(object sender, EventArgs e);
    public delegate void AfterCfgEventHandler(object sender, AfterCfgEventArgs e);

    /// <summary>
    /// Base of the command panels: the events that tell the host a command begins, ends or has
    /// changed the reader's link settings (raised from worker threads too), and the validity of
    /// the panel's fields, one entry per control Name.
    /// </summary>
    public class MyBaseUserControl : UserControl
    {
        public event BeforeBeginEventHandler BeforeBegin;
        public event AfterEndEventHandler AfterEnd;
        public event AfterCfgEventHandler AfterCfg;

        public Dictionary<string, bool> ValidProperties = new Dictionary<string, bool>();

        protected void OnBeforeBegin()
        {
            BeforeBegin?.Invoke(this, EventArgs.Empty);
        }

        protected void OnAfterEnd()
        {
            AfterEnd?.Invoke(this, EventArgs.Empty);
        }

        protected void OnAfterCfg(string Address, string BaudRate, string DataBits, string StopBits, string Parity, string IP, string Port)
        {
            AfterCfg?.Invoke(this, new AfterCfgEventArgs(Address, BaudRate, DataBits, StopBits, Parity, IP, Port));
        }

        /// <summary>
        /// Stores the sender's validity under its Name and tells whether every field is valid.
        /// </summary>
        protected virtual void OnValidityChanged(object sender, ValidityChangedEventArgs e)
        {
            ValidProperties[((Control)sender).Name] = e.IsValid;
            e.AllValid = ValidProperties.Values.All(valid => valid);
        }
    }
}
