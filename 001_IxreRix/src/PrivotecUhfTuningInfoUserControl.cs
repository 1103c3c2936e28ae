/*
 * Shows a read-only grid of tuning readings (frequency, Cin, Cser, Cout, reflected), with one row
 * per frequency and one group of four columns per antenna. The constructor picks one, two or four
 * antenna groups from the tree node name. On Load, the control resets the shared command-thread
 * events and starts a new thread running ThreadGet. ThreadGet passes Privotec.PollCmdThread a
 * delegate that queries each antenna into five shared fields. After each successful query it
 * marshals that antenna's update method onto the UI thread, which either fills the matching row or
 * adds a new one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;

namespace IxreRix
{
public partial class PrivotecUhfTuningInfoUserControl : MyBaseUserControl
{
    /// <summary>
    /// These fields are written by the library call in ThreadGet through pinned pointers and read
    /// by the update methods on the UI thread. Invoke waits for the update to return, so each
    /// antenna's values reach the grid before the next call overwrites them.
    /// </summary>
    private int _iFrequency;
    /// <summary>
    /// Cin, Cser and Cout arrive as bytes, so the grid can only ever show them as 0 to 255.
    /// </summary>
    private byte _bCin;
    private byte _bCser;
    private byte _bCout;
    private int _iReflected;
    /// <summary>
    /// Columns for antennas 2 to 4 are created in the constructor and join the grid only when the
    /// node name asks for them.
    /// </summary>
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCin2;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCser2;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCout2;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReflected2;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCin3;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCser3;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCout3;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReflected3;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCin4;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCser4;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCout4;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReflected4;
    private System.Windows.Forms.GroupBox groupBoxConfig;
    private System.Windows.Forms.DataGridView dataGridViewTuning;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFrequency;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCin;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCser;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCout;
    private System.Windows.Forms.DataGridViewTextBoxColumn ColumnReflected;
    private System.ComponentModel.Container components;

    /// <summary>
    /// The designer's five base columns already exist when the extra groups are built. A node name
    /// with neither "_d" nor "_q" keeps only those five columns with unnumbered headers, and
    /// ThreadGet then queries a single antenna.
    /// </summary>
    public PrivotecUhfTuningInfoUserControl(TreeNode node)
    {
        //          Init User Control
        // ----------------------------------
        InitializeComponent();

        //          Init User Control
        // ----------------------------------
        this.ColumnCin2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnCser2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnCout2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnReflected2 = new System.Windows.Forms.DataGridViewTextBoxColumn();

        this.ColumnCin2.HeaderText = "Cin 2";
        this.ColumnCin2.Name = "ColumnCin2";
        this.ColumnCin2.ReadOnly = true;
        this.ColumnCser2.HeaderText = "Cser 2";
        this.ColumnCser2.Name = "ColumnCser2";
        this.ColumnCser2.ReadOnly = true;
        this.ColumnCout2.HeaderText = "Cout 2";
        this.ColumnCout2.Name = "ColumnCout2";
        this.ColumnCout2.ReadOnly = true;
        this.ColumnReflected2.HeaderText = "Reflected 2";
        this.ColumnReflected2.Name = "ColumnReflected2";
        this.ColumnReflected2.ReadOnly = true;

        //          Init User Control
        // ----------------------------------
        this.ColumnCin3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnCser3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnCout3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnReflected3 = new System.Windows.Forms.DataGridViewTextBoxColumn();

        this.ColumnCin3.HeaderText = "Cin 3";
        this.ColumnCin3.Name = "ColumnCin3";
        this.ColumnCin3.ReadOnly = true;
        this.ColumnCser3.HeaderText = "Cser 3";
        this.ColumnCser3.Name = "ColumnCser3";
        this.ColumnCser3.ReadOnly = true;
        this.ColumnCout3.HeaderText = "Cout 3";
        this.ColumnCout3.Name = "ColumnCout3";
        this.ColumnCout3.ReadOnly = true;
        this.ColumnReflected3.HeaderText = "Reflected 3";
        this.ColumnReflected3.Name = "ColumnReflected3";
        this.ColumnReflected3.ReadOnly = true;

        //          Init User Control
        // ----------------------------------
        this.ColumnCin4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnCser4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnCout4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnReflected4 = new System.Windows.Forms.DataGridViewTextBoxColumn();

        this.ColumnCin4.HeaderText = "Cin 4";
        this.ColumnCin4.Name = "ColumnCin4";
        this.ColumnCin4.ReadOnly = true;
        this.ColumnCser4.HeaderText = "Cser 4";
        this.ColumnCser4.Name = "ColumnCser4";
        this.ColumnCser4.ReadOnly = true;
        this.ColumnCout4.HeaderText = "Cout 4";
        this.ColumnCout4.Name = "ColumnCout4";
        this.ColumnCout4.ReadOnly = true;
        this.ColumnReflected4.HeaderText = "Reflected 4";
        this.ColumnReflected4.Name = "ColumnReflected4";
        this.ColumnReflected4.ReadOnly = true;

        //          Init User Control
        // ----------------------------------
        if (node.Name.Contains("_d"))
        {
            // The base columns are renumbered as antenna 1 only when more groups follow, so they
            // can be told apart.
            this.ColumnCin.HeaderText = "Cin 1";
            this.ColumnCser.HeaderText = "Cser 1";
            this.ColumnCout.HeaderText = "Cout 1";
            this.ColumnReflected.HeaderText = "Reflected 1";

            dataGridViewTuning.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                                                    this.ColumnCin2,
                                                    this.ColumnCser2,
                                                    this.ColumnCout2,
                                                    this.ColumnReflected2});

        }
        // This is a separate check rather than an else branch. "_q" adds antennas 2 to 4, giving 5
        // + 12 = 17 columns.
        if (node.Name.Contains("_q"))
        {
            this.ColumnCin.HeaderText = "Cin 1";
            this.ColumnCser.HeaderText = "Cser 1";
            this.ColumnCout.HeaderText = "Cout 1";
            this.ColumnReflected.HeaderText = "Reflected 1";

            dataGridViewTuning.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                                                    this.ColumnCin2,
                                                    this.ColumnCser2,
                                                    this.ColumnCout2,
                                                    this.ColumnReflected2,
                                                    this.ColumnCin3,
                                                    this.ColumnCser3,
                                                    this.ColumnCout3,
                                                    this.ColumnReflected3,
                                                    this.ColumnCin4,
                                                    this.ColumnCser4,
                                                    this.ColumnCout4,
                                                    this.ColumnReflected4});
        }
    }

    /// <summary>
    /// Disposes the components container only when one has been assigned.
    /// </summary>
    private void DisposeComponents()
    {
        System.ComponentModel.Container container = components;
        if (container != null)
        {
            ((System.IDisposable)container).Dispose();
        }
    }

    /// <summary>
    /// Managed parts are disposed only when called through Dispose(true). A finalizer call goes
    /// straight to the base class.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
    {
        if (bDisposing)
        {
            // The finally block makes base.Dispose(true) run even if disposing the container
            // throws.
            try
            {
                DisposeComponents();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }

    /// <summary>
    /// Required by the Designer
    /// </summary>
    // NoTe: The following procedure is required by the Windows Form Designer
    // It can be modified using the Windows Form Designer. 
    private void InitializeComponent()
    {
        this.groupBoxConfig = new System.Windows.Forms.GroupBox();
        this.dataGridViewTuning = new System.Windows.Forms.DataGridView();
        this.ColumnFrequency = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnCin = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnCser = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnCout = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.ColumnReflected = new System.Windows.Forms.DataGridViewTextBoxColumn();

        this.groupBoxConfig.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.dataGridViewTuning).BeginInit();
        this.SuspendLayout();

        // groupBoxConfig
        this.groupBoxConfig.Controls.Add(this.dataGridViewTuning);
        this.groupBoxConfig.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBoxConfig.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.groupBoxConfig.Location = new System.Drawing.Point(0, 0);
        this.groupBoxConfig.Margin = new System.Windows.Forms.Padding(0, 0, 0, 10);
        this.groupBoxConfig.Name = "groupBoxConfig";
        this.groupBoxConfig.Padding = new System.Windows.Forms.Padding(20);
        this.groupBoxConfig.Size = new System.Drawing.Size(450, 600);
        this.groupBoxConfig.TabIndex = 2;
        this.groupBoxConfig.TabStop = false;
        this.groupBoxConfig.Text = "Tuning Info";

        // dataGridViewTuning
        this.dataGridViewTuning.AllowUserToAddRows = false;
        this.dataGridViewTuning.AllowUserToDeleteRows = false;
        this.dataGridViewTuning.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
        this.dataGridViewTuning.BackgroundColor = System.Drawing.SystemColors.ControlLight;
        this.dataGridViewTuning.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.dataGridViewTuning.ColumnHeadersHeight = 30;
        this.dataGridViewTuning.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                                                    this.ColumnFrequency,
                                                    this.ColumnCin,
                                                    this.ColumnCser,
                                                    this.ColumnCout,
                                                    this.ColumnReflected});
        this.dataGridViewTuning.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridViewTuning.Location = new System.Drawing.Point(20, 35);
        this.dataGridViewTuning.Margin = new System.Windows.Forms.Padding(10);
        this.dataGridViewTuning.Name = "dataGridViewTuning";
        this.dataGridViewTuning.ReadOnly = true;
        this.dataGridViewTuning.RowHeadersVisible = false;
        this.dataGridViewTuning.Size = new System.Drawing.Size(410, 545);
        this.dataGridViewTuning.TabIndex = 1;

        // ColumnFrequency
        this.ColumnFrequency.HeaderText = "Frequency";
        this.ColumnFrequency.Name = "ColumnFrequency";
        this.ColumnFrequency.ReadOnly = true;

        // ColumnCin
        this.ColumnCin.HeaderText = "Cin";
        this.ColumnCin.Name = "ColumnCin";
        this.ColumnCin.ReadOnly = true;

        // ColumnCser
        this.ColumnCser.HeaderText = "Cser";
        this.ColumnCser.Name = "ColumnCser";
        this.ColumnCser.ReadOnly = true;

        // ColumnCout
        this.ColumnCout.HeaderText = "Cout";
        this.ColumnCout.Name = "ColumnCout";
        this.ColumnCout.ReadOnly = true;

        // ColumnReflected
        this.ColumnReflected.HeaderText = "Reflected";
        this.ColumnReflected.Name = "ColumnReflected";
        this.ColumnReflected.ReadOnly = true;

        //
        // PrivotecUhfTuningInfoUserControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7, 14);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.groupBoxConfig);
        this.Font = new System.Drawing.Font("Tahoma", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "PrivotecUhfTuningInfoUserControl";
        this.Size = new System.Drawing.Size(450, 600);
        this.Load += new System.EventHandler(this.PrivotecUhfTuningInfoUserControl_Load);
        this.groupBoxConfig.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)this.dataGridViewTuning).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Scans the rows for one whose frequency text equals _iFrequency. If found, it overwrites the
    /// antenna 1 columns; if not, it appends a complete five-cell row. Later columns of an appended
    /// row stay empty until the other antennas report.
    /// </summary>
    private void UpdateTuningInfo()
    {
        int iRow = 0;
        while (iRow < dataGridViewTuning.Rows.Count)
        {
            // Rows are matched by comparing formatted text, not numbers. Both sides come from
            // int.ToString on the UI thread, so equal frequencies give equal strings. Every row
            // has a frequency cell set when added, so Value is never null here.
            if (string.Compare(dataGridViewTuning["ColumnFrequency", iRow].Value.ToString(), _iFrequency.ToString()) == 0)
            {
                dataGridViewTuning["ColumnCin", iRow].Value = _bCin.ToString();
                dataGridViewTuning["ColumnCser", iRow].Value = _bCser.ToString();
                dataGridViewTuning["ColumnCout", iRow].Value = _bCout.ToString();
                dataGridViewTuning["ColumnReflected", iRow].Value = _iReflected.ToString();
                break;
            }
            iRow += 1;
        }
        // iRow reaches Rows.Count only when the loop ran to the end without a break, meaning no
        // row matched.
        if (iRow == dataGridViewTuning.Rows.Count)
            dataGridViewTuning.Rows.Add(_iFrequency.ToString(), _bCin.ToString(), _bCser.ToString(), _bCout.ToString(), _iReflected.ToString());
    }

    /// <summary>
    /// If no row matches, this method adds a row holding only the frequency and calls itself. The
    /// new row now matches, so the recursion always stops after one level. The same holds for
    /// UpdateTuningInfo3 and UpdateTuningInfo4.
    /// </summary>
    private void UpdateTuningInfo2()
    {
        int iRow = 0;
        while (iRow < dataGridViewTuning.Rows.Count)
        {
            if (string.Compare(dataGridViewTuning["ColumnFrequency", iRow].Value.ToString(), _iFrequency.ToString()) == 0)
            {
                dataGridViewTuning["ColumnCin2", iRow].Value = _bCin.ToString();
                dataGridViewTuning["ColumnCser2", iRow].Value = _bCser.ToString();
                dataGridViewTuning["ColumnCout2", iRow].Value = _bCout.ToString();
                dataGridViewTuning["ColumnReflected2", iRow].Value = _iReflected.ToString();
                break;
            }
            iRow += 1;
        }
        // A new row gets the frequency alone, and the search again fills these columns.
        if (iRow == dataGridViewTuning.Rows.Count)
        {
            dataGridViewTuning.Rows.Add(_iFrequency.ToString());
            UpdateTuningInfo2();
        }
    }

    private void UpdateTuningInfo3()
    {
        int iRow = 0;
        while (iRow < dataGridViewTuning.Rows.Count)
        {
            if (string.Compare(dataGridViewTuning["ColumnFrequency", iRow].Value.ToString(), _iFrequency.ToString()) == 0)
            {
                dataGridViewTuning["ColumnCin3", iRow].Value = _bCin.ToString();
                dataGridViewTuning["ColumnCser3", iRow].Value = _bCser.ToString();
                dataGridViewTuning["ColumnCout3", iRow].Value = _bCout.ToString();
                dataGridViewTuning["ColumnReflected3", iRow].Value = _iReflected.ToString();
                break;
            }
            iRow += 1;
        }
        if (iRow == dataGridViewTuning.Rows.Count)
        {
            dataGridViewTuning.Rows.Add(_iFrequency.ToString());
            UpdateTuningInfo3();
        }
    }

    private void UpdateTuningInfo4()
    {
        int iRow = 0;
        while (iRow < dataGridViewTuning.Rows.Count)
        {
            if (string.Compare(dataGridViewTuning["ColumnFrequency", iRow].Value.ToString(), _iFrequency.ToString()) == 0)
            {
                dataGridViewTuning["ColumnCin4", iRow].Value = _bCin.ToString();
                dataGridViewTuning["ColumnCser4", iRow].Value = _bCser.ToString();
                dataGridViewTuning["ColumnCout4", iRow].Value = _bCout.ToString();
                dataGridViewTuning["ColumnReflected4", iRow].Value = _iReflected.ToString();
                break;
            }
            iRow += 1;
        }
        if (iRow == dataGridViewTuning.Rows.Count)
        {
            dataGridViewTuning.Rows.Add(_iFrequency.ToString());
            UpdateTuningInfo4();
        }
    }

    /// <summary>
    /// Each time the control loads, it creates a fresh command thread and stores it in
    /// Privotec.CmdThread. The five events are reset first, so a signal left over from a previous
    /// thread cannot stop or suspend the new one straight away.
    /// </summary>
    private void PrivotecUhfTuningInfoUserControl_Load(object sender, System.EventArgs e)
    {
        //--------------------------------------------------------------------------------
        Privotec.EventCmdThreadStopped.Reset();
        Privotec.EventStopCmdThread.Reset();
        Privotec.EventSuspendCmdThread.Reset();
        Privotec.EventCmdThreadSuspended.Reset();
        Privotec.EventResumeCmdThread.Reset();
        // The new thread replaces the reference in Privotec.CmdThread, so any code holding that
        // field afterwards refers to this panel's thread.
        Privotec.CmdThread = new System.Threading.Thread(ThreadGet);
        // These cultures apply only to code running on the command thread. The grid text is
        // formatted in the update methods, which Invoke runs on the UI thread under its own
        // culture.
        Privotec.CmdThread.CurrentCulture = new System.Globalization.CultureInfo("en-GB");
        Privotec.CmdThread.CurrentUICulture = new System.Globalization.CultureInfo("en-GB");
        // Started last, so it runs with the events already reset and the cultures already applied.
        // Started after Load: under Mono, InvokeRequired holds once the window is made.
        BeginInvoke(new MethodInvoker(Privotec.CmdThread.Start));
    }

    /// <summary>
    /// Polls the next tuning report of each antenna the grid has columns for (1, 2 or 4) into the
    /// five fields, each shown through its antenna's UpdateTuningInfo.
    /// </summary>
    private unsafe void ThreadGet()
    {
        // The antenna count comes from the columns: 5 gives (5 - 1) / 4 = 1, 9 gives 2 and 17
        // gives 4. It is read once when the thread starts, after the constructor has set the
        // columns.
        int iAntennas = (dataGridViewTuning.ColumnCount - 1) / 4;
        // Index iAntenna - 1 selects the update method for that antenna's column group, so antenna
        // 3 uses aUpdates[2], UpdateTuningInfo3.
        MethodInvoker[] aUpdates = { UpdateTuningInfo, UpdateTuningInfo2, UpdateTuningInfo3, UpdateTuningInfo4 };
        Privotec.PollCmdThread(this, delegate
        {
            // The loop stops at the first failed antenna, so later antennas are skipped for that
            // round.
            PRIVOTEC_ErrorCodes eErrorCode = PRIVOTEC_ErrorCodes.Success;
            for (int iAntenna = 1; iAntenna <= iAntennas && eErrorCode == PRIVOTEC_ErrorCodes.Success; iAntenna++)
            {
                // The fields belong to this object on the managed heap, so they are pinned for the
                // call. The pointers stay valid only inside these fixed blocks, which is why the
                // library call sits within them.
                fixed (int* pFrequency = &_iFrequency, pReflected = &_iReflected)
                fixed (byte* pCin = &_bCin, pCser = &_bCser, pCout = &_bCout)
                    eErrorCode = Module1.BLUEBOX_GetTuningInfo(Privotec.Handle, iAntenna, pFrequency, pCin, pCser, pCout, pReflected);
                if (eErrorCode == PRIVOTEC_ErrorCodes.Success)
                    this.Invoke(aUpdates[iAntenna - 1]);
            }
            // The reported code is either Success or the error from the first antenna that failed.
            return Privotec.GetLibraryError("GetTuningInfo", eErrorCode);
        });
    }
}
}
