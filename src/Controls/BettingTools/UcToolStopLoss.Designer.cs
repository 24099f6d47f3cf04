namespace NortaTor.Controls.BettingTools
{
    partial class UcToolStopLoss
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.chkToolEnabled = new System.Windows.Forms.CheckBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.chkHedge = new System.Windows.Forms.CheckBox();
            this.chkTrail = new System.Windows.Forms.CheckBox();
            this.chkChase = new System.Windows.Forms.CheckBox();
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.num = new System.Windows.Forms.NumericUpDown();
            this.rbTicks = new System.Windows.Forms.RadioButton();
            this.rbPrice = new System.Windows.Forms.RadioButton();
            this.cmbRunners = new System.Windows.Forms.ComboBox();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.chkToolEnabled);
            this.pnlTop.Controls.Add(this.lblHeader);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(274, 28);
            this.pnlTop.TabIndex = 0;
            // 
            // chkToolEnabled
            // 
            this.chkToolEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkToolEnabled.AutoSize = true;
            this.chkToolEnabled.Location = new System.Drawing.Point(254, 7);
            this.chkToolEnabled.Name = "chkToolEnabled";
            this.chkToolEnabled.Size = new System.Drawing.Size(15, 14);
            this.chkToolEnabled.TabIndex = 1;
            this.chkToolEnabled.UseVisualStyleBackColor = true;
            this.chkToolEnabled.CheckedChanged += new System.EventHandler(this.ChkToolEnabled_CheckedChanged);
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.Location = new System.Drawing.Point(7, 7);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(13, 13);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "/";
            // 
            // chkHedge
            // 
            this.chkHedge.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkHedge.AutoSize = true;
            this.chkHedge.Location = new System.Drawing.Point(24, 34);
            this.chkHedge.Name = "chkHedge";
            this.chkHedge.Size = new System.Drawing.Size(58, 17);
            this.chkHedge.TabIndex = 1;
            this.chkHedge.Text = "Hedge";
            this.chkHedge.UseVisualStyleBackColor = true;
            this.chkHedge.CheckedChanged += new System.EventHandler(this.ChkType_CheckedChanged);
            // 
            // chkTrail
            // 
            this.chkTrail.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkTrail.AutoSize = true;
            this.chkTrail.Location = new System.Drawing.Point(88, 34);
            this.chkTrail.Name = "chkTrail";
            this.chkTrail.Size = new System.Drawing.Size(46, 17);
            this.chkTrail.TabIndex = 2;
            this.chkTrail.Text = "Trail";
            this.chkTrail.UseVisualStyleBackColor = true;
            this.chkTrail.CheckedChanged += new System.EventHandler(this.ChkType_CheckedChanged);
            // 
            // chkChase
            // 
            this.chkChase.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkChase.AutoSize = true;
            this.chkChase.Location = new System.Drawing.Point(140, 34);
            this.chkChase.Name = "chkChase";
            this.chkChase.Size = new System.Drawing.Size(56, 17);
            this.chkChase.TabIndex = 3;
            this.chkChase.Text = "Chase";
            this.chkChase.UseVisualStyleBackColor = true;
            this.chkChase.CheckedChanged += new System.EventHandler(this.ChkType_CheckedChanged);
            // 
            // chkAuto
            // 
            this.chkAuto.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkAuto.AutoSize = true;
            this.chkAuto.Location = new System.Drawing.Point(202, 34);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(48, 17);
            this.chkAuto.TabIndex = 4;
            this.chkAuto.Text = "Auto";
            this.chkAuto.UseVisualStyleBackColor = true;
            this.chkAuto.CheckedChanged += new System.EventHandler(this.ChkType_CheckedChanged);
            // 
            // num
            // 
            this.num.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.num.Location = new System.Drawing.Point(13, 59);
            this.num.Name = "num";
            this.num.Size = new System.Drawing.Size(49, 20);
            this.num.TabIndex = 5;
            this.num.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.num.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.num.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Num_MouseUp);
            // 
            // rbTicks
            // 
            this.rbTicks.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rbTicks.AutoSize = true;
            this.rbTicks.Checked = true;
            this.rbTicks.Location = new System.Drawing.Point(68, 61);
            this.rbTicks.Name = "rbTicks";
            this.rbTicks.Size = new System.Drawing.Size(51, 17);
            this.rbTicks.TabIndex = 6;
            this.rbTicks.TabStop = true;
            this.rbTicks.Text = "Ticks";
            this.rbTicks.UseVisualStyleBackColor = true;
            this.rbTicks.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
            // 
            // rbPrice
            // 
            this.rbPrice.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.rbPrice.AutoSize = true;
            this.rbPrice.Location = new System.Drawing.Point(125, 61);
            this.rbPrice.Name = "rbPrice";
            this.rbPrice.Size = new System.Drawing.Size(60, 17);
            this.rbPrice.TabIndex = 7;
            this.rbPrice.Text = "Price %";
            this.rbPrice.UseVisualStyleBackColor = true;
            this.rbPrice.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
            // 
            // cmbRunners
            // 
            this.cmbRunners.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbRunners.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunners.FormattingEnabled = true;
            this.cmbRunners.Items.AddRange(new object[] {
            "All runners"});
            this.cmbRunners.Location = new System.Drawing.Point(1, 89);
            this.cmbRunners.Margin = new System.Windows.Forms.Padding(2);
            this.cmbRunners.Name = "cmbRunners";
            this.cmbRunners.Size = new System.Drawing.Size(272, 21);
            this.cmbRunners.TabIndex = 9;
            this.cmbRunners.SelectedIndexChanged += new System.EventHandler(this.CmbRunners_SelectedIndexChanged);
            // 
            // UcToolStopLoss
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbRunners);
            this.Controls.Add(this.rbPrice);
            this.Controls.Add(this.rbTicks);
            this.Controls.Add(this.num);
            this.Controls.Add(this.chkAuto);
            this.Controls.Add(this.chkChase);
            this.Controls.Add(this.chkTrail);
            this.Controls.Add(this.chkHedge);
            this.Controls.Add(this.pnlTop);
            this.Name = "UcToolStopLoss";
            this.Size = new System.Drawing.Size(274, 111);
            this.Load += new System.EventHandler(this.UcToolStopLoss_Load);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.CheckBox chkToolEnabled;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.CheckBox chkHedge;
        private System.Windows.Forms.CheckBox chkTrail;
        private System.Windows.Forms.CheckBox chkChase;
        private System.Windows.Forms.CheckBox chkAuto;
        private System.Windows.Forms.NumericUpDown num;
        private System.Windows.Forms.RadioButton rbTicks;
        private System.Windows.Forms.RadioButton rbPrice;
        private System.Windows.Forms.ComboBox cmbRunners;
    }
}
