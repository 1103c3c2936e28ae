using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxreRix
{
    public partial class CylerenHfWorkCyclesUserControl : MyGeneric2UserControl
    {
        public CylerenHfWorkCyclesUserControl(string Command)
            : base("Work Cycles", "Read", "Reset")
        {
            InitializeComponent();

            myLabelCounter = new MyLabel();
            myLabelCounter.Name = "myLabelCounter";
            myLabelCounter.Text = "Work cycles counter value:";
            
            myTextBoxCounter = new MyTextBox();
            myTextBoxCounter.Name = "myTextBoxCounter";
            myTextBoxCounter.ReadOnly = true;

            AddControlToTableLayoutPanel(myLabelCounter, 0, 0, 3);
            AddControlToTableLayoutPanel(myTextBoxCounter, 4, 0, 3);
        }

		private MyLabel myLabelCounter;
		private MyTextBox myTextBoxCounter;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Component Designer generated code

        /// <summary>
        /// Metodo necessario per il supporto della finestra - non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CylerenHfWorkCyclesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CylerenHfWorkCyclesUserControl";
            this.Size = new System.Drawing.Size(450, 380);
            this.Load += new System.EventHandler(this.CylerenHfWorkCyclesUserControl_Load);
            this.ResumeLayout(false);

        }

        private UInt32 _Counter;

        #endregion

        protected override unsafe void CallFunction1()
        {
            MethodName = "GetWorkCycles";
            fixed (UInt32* pCounter = &_Counter)
                ErrorCode = Module1.BLUEBOX_GetWorkCycles(Privotec.Handle, pCounter);
        }

        protected override unsafe void CallFunction2()
        {
            MethodName = "ResetWorkCycles";
            ErrorCode = Module1.BLUEBOX_ResetWorkCycles(Privotec.Handle);
            _Counter = 0;
        }

        protected override void UpdateUserControl1()
        {
            myTextBoxCounter.Text = _Counter.ToString();
        }

        protected override void UpdateUserControl2()
        {
            myTextBoxCounter.Text = _Counter.ToString();
        }

        private void CylerenHfWorkCyclesUserControl_Load(object sender, EventArgs e)
        {
            button1_Click(this, e);
        }
    }
}
