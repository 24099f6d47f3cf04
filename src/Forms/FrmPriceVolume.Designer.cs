using System.ComponentModel;
using System.Windows.Forms;
using NortaTor.Controls;

namespace NortaTor.Forms
{
    partial class FrmPriceVolume
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPriceVolume));
            this.ilRefresh = new System.Windows.Forms.ImageList(this.components);
            this.btnRefresh = new System.Windows.Forms.Button();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.cmbRefreshInterval = new System.Windows.Forms.ComboBox();
            this.chkAlwaysOnTop = new System.Windows.Forms.CheckBox();
            this.chkPriceVolume = new System.Windows.Forms.CheckBox();
            this.chkTraded = new System.Windows.Forms.CheckBox();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.pnlTraded = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.picGraph = new System.Windows.Forms.PictureBox();
            this.ladderScroll = new NortaTor.Controls.LadderScrollCtrl();
            this.ladderTraded = new NortaTor.Controls.UcLadderTraded();
            this.pnlTop.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.pnlTraded.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGraph)).BeginInit();
            this.SuspendLayout();
            // 
            // ilRefresh
            // 
            this.ilRefresh.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilRefresh.ImageStream")));
            this.ilRefresh.TransparentColor = System.Drawing.Color.Transparent;
            this.ilRefresh.Images.SetKeyName(0, "refresh blue.png");
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRefresh.ImageIndex = 0;
            this.btnRefresh.ImageList = this.ilRefresh;
            this.btnRefresh.Location = new System.Drawing.Point(103, 5);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(30, 30);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.BtnRefresh_Click);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.cmbRefreshInterval);
            this.pnlTop.Controls.Add(this.btnRefresh);
            this.pnlTop.Controls.Add(this.chkAlwaysOnTop);
            this.pnlTop.Controls.Add(this.chkPriceVolume);
            this.pnlTop.Controls.Add(this.chkTraded);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(540, 41);
            this.pnlTop.TabIndex = 3;
            // 
            // cmbRefreshInterval
            // 
            this.cmbRefreshInterval.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbRefreshInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRefreshInterval.FormattingEnabled = true;
            this.cmbRefreshInterval.Location = new System.Drawing.Point(137, 11);
            this.cmbRefreshInterval.Name = "cmbRefreshInterval";
            this.cmbRefreshInterval.Size = new System.Drawing.Size(63, 21);
            this.cmbRefreshInterval.TabIndex = 3;
            this.cmbRefreshInterval.SelectedIndexChanged += new System.EventHandler(this.CmbRefreshInterval_SelectedIndexChanged);
            // 
            // chkAlwaysOnTop
            // 
            this.chkAlwaysOnTop.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkAlwaysOnTop.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkAlwaysOnTop.Checked = true;
            this.chkAlwaysOnTop.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAlwaysOnTop.Image = ((System.Drawing.Image)(resources.GetObject("chkAlwaysOnTop.Image")));
            this.chkAlwaysOnTop.Location = new System.Drawing.Point(407, 5);
            this.chkAlwaysOnTop.Name = "chkAlwaysOnTop";
            this.chkAlwaysOnTop.Size = new System.Drawing.Size(30, 30);
            this.chkAlwaysOnTop.TabIndex = 5;
            this.chkAlwaysOnTop.UseVisualStyleBackColor = true;
            this.chkAlwaysOnTop.CheckedChanged += new System.EventHandler(this.ChkAlwaysOnTop_CheckedChanged);
            // 
            // chkPriceVolume
            // 
            this.chkPriceVolume.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkPriceVolume.AutoSize = true;
            this.chkPriceVolume.Checked = true;
            this.chkPriceVolume.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPriceVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPriceVolume.Location = new System.Drawing.Point(215, 11);
            this.chkPriceVolume.Name = "chkPriceVolume";
            this.chkPriceVolume.Size = new System.Drawing.Size(108, 20);
            this.chkPriceVolume.TabIndex = 4;
            this.chkPriceVolume.Text = "Price/Volume";
            this.chkPriceVolume.UseVisualStyleBackColor = true;
            this.chkPriceVolume.CheckedChanged += new System.EventHandler(this.ChkPriceVolume_CheckedChanged);
            // 
            // chkTraded
            // 
            this.chkTraded.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkTraded.AutoSize = true;
            this.chkTraded.Checked = true;
            this.chkTraded.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTraded.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkTraded.Location = new System.Drawing.Point(327, 11);
            this.chkTraded.Name = "chkTraded";
            this.chkTraded.Size = new System.Drawing.Size(72, 20);
            this.chkTraded.TabIndex = 3;
            this.chkTraded.Text = "Traded";
            this.chkTraded.UseVisualStyleBackColor = true;
            this.chkTraded.CheckedChanged += new System.EventHandler(this.ChkTraded_CheckedChanged);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.Controls.Add(this.pnlTraded, 1, 0);
            this.tlpMain.Controls.Add(this.pnlLeft, 0, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 41);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(540, 356);
            this.tlpMain.TabIndex = 4;
            // 
            // pnlTraded
            // 
            this.pnlTraded.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlTraded.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.pnlTraded.Controls.Add(this.ladderScroll);
            this.pnlTraded.Controls.Add(this.ladderTraded);
            this.pnlTraded.Location = new System.Drawing.Point(359, 3);
            this.pnlTraded.Name = "pnlTraded";
            this.pnlTraded.Size = new System.Drawing.Size(180, 350);
            this.pnlTraded.TabIndex = 2;
            this.pnlTraded.Visible = false;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlLeft.Controls.Add(this.picGraph);
            this.pnlLeft.Location = new System.Drawing.Point(3, 3);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(350, 350);
            this.pnlLeft.TabIndex = 3;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // picGraph
            // 
            this.picGraph.BackColor = System.Drawing.Color.White;
            this.picGraph.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picGraph.InitialImage = null;
            this.picGraph.Location = new System.Drawing.Point(0, 0);
            this.picGraph.Name = "picGraph";
            this.picGraph.Size = new System.Drawing.Size(350, 350);
            this.picGraph.TabIndex = 0;
            this.picGraph.TabStop = false;
            // 
            // ladderScroll
            // 
            this.ladderScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.ladderScroll.IndexValue = 350;
            this.ladderScroll.LargeChange = 14;
            this.ladderScroll.Location = new System.Drawing.Point(163, 0);
            this.ladderScroll.Maximum = 350;
            this.ladderScroll.Name = "ladderScroll";
            this.ladderScroll.Parked = false;
            this.ladderScroll.Size = new System.Drawing.Size(17, 350);
            this.ladderScroll.TabIndex = 4;
            this.ladderScroll.Scroll += new System.Windows.Forms.ScrollEventHandler(this.LadderScroll_Scroll);
            // 
            // ladderTraded
            // 
            this.ladderTraded.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ladderTraded.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.ladderTraded.Location = new System.Drawing.Point(3, 0);
            this.ladderTraded.MarketId = null;
            this.ladderTraded.Name = "ladderTraded";
            this.ladderTraded.ScrollIndexValue = 0;
            this.ladderTraded.SelectionId = 0;
            this.ladderTraded.Size = new System.Drawing.Size(159, 350);
            this.ladderTraded.TabIndex = 3;
            this.ladderTraded.MouseEnter += new System.EventHandler(this.LadderTraded_MouseEnter);
            // 
            // FrmPriceVolume
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 397);
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = global::NortaTor.Properties.Resources.logo1;
            this.MaximizeBox = false;
            this.Name = "FrmPriceVolume";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Price/Volume History";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPriceVolume_FormClosing);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.pnlTraded.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picGraph)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        ImageList ilRefresh;
        Button btnRefresh;
        Panel pnlTop;
        CheckBox chkPriceVolume;
        CheckBox chkTraded;
        TableLayoutPanel tlpMain;
        Panel pnlTraded;
        UcLadderTraded ladderTraded;
        LadderScrollCtrl ladderScroll;
        CheckBox chkAlwaysOnTop;
        private Panel pnlLeft;
        private ComboBox cmbRefreshInterval;
        private Timer timer;
        private PictureBox picGraph;

    }
}
