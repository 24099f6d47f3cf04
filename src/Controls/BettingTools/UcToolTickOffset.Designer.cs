namespace NortaTor.Controls.BettingTools
{
    partial class UcToolTickOffset
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.Label lblMargina;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            this.pnlTop = new System.Windows.Forms.Panel();
            this.chkToolEnabled = new System.Windows.Forms.CheckBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmbRunners = new System.Windows.Forms.ComboBox();
            this.chkHedge = new System.Windows.Forms.CheckBox();
            this.numFromBetPrice = new System.Windows.Forms.NumericUpDown();
            this.numStakePerc = new System.Windows.Forms.NumericUpDown();
            this.rbTicks = new System.Windows.Forms.RadioButton();
            this.rbPricePerc = new System.Windows.Forms.RadioButton();
            lblMargina = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFromBetPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStakePerc)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMargina
            // 
            lblMargina.Dock = System.Windows.Forms.DockStyle.Top;
            lblMargina.Location = new System.Drawing.Point(0, 0);
            lblMargina.Name = "lblMargina";
            lblMargina.Size = new System.Drawing.Size(274, 3);
            lblMargina.TabIndex = 14;
            // 
            // label1
            // 
            label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(7, 62);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(74, 13);
            label1.TabIndex = 22;
            label1.Text = "From bet price";
            // 
            // label2
            // 
            label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(147, 34);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(124, 13);
            label2.TabIndex = 23;
            label2.Text = "Stake percentage trigger";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.chkToolEnabled);
            this.pnlTop.Controls.Add(this.lblHeader);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 3);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(274, 28);
            this.pnlTop.TabIndex = 15;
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
            // cmbRunners
            // 
            this.cmbRunners.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cmbRunners.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRunners.FormattingEnabled = true;
            this.cmbRunners.Items.AddRange(new object[] {
            "All runners"});
            this.cmbRunners.Location = new System.Drawing.Point(0, 102);
            this.cmbRunners.Margin = new System.Windows.Forms.Padding(2);
            this.cmbRunners.Name = "cmbRunners";
            this.cmbRunners.Size = new System.Drawing.Size(274, 21);
            this.cmbRunners.TabIndex = 16;
            // 
            // chkHedge
            // 
            this.chkHedge.AutoSize = true;
            this.chkHedge.Checked = true;
            this.chkHedge.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHedge.Location = new System.Drawing.Point(10, 36);
            this.chkHedge.Name = "chkHedge";
            this.chkHedge.Size = new System.Drawing.Size(58, 17);
            this.chkHedge.TabIndex = 17;
            this.chkHedge.Text = "Hedge";
            this.chkHedge.UseVisualStyleBackColor = true;
            this.chkHedge.CheckedChanged += new System.EventHandler(this.ChkHedge_CheckedChanged);
            // 
            // numFromBetPrice
            // 
            this.numFromBetPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numFromBetPrice.Location = new System.Drawing.Point(15, 77);
            this.numFromBetPrice.Maximum = new decimal(new int[] {
            355,
            0,
            0,
            0});
            this.numFromBetPrice.Name = "numFromBetPrice";
            this.numFromBetPrice.Size = new System.Drawing.Size(58, 20);
            this.numFromBetPrice.TabIndex = 18;
            this.numFromBetPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numFromBetPrice.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numFromBetPrice.ValueChanged += new System.EventHandler(this.NumFromBetPrice_ValueChanged);
            this.numFromBetPrice.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Num_MouseUp);
            // 
            // numStakePerc
            // 
            this.numStakePerc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numStakePerc.Location = new System.Drawing.Point(180, 50);
            this.numStakePerc.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStakePerc.Name = "numStakePerc";
            this.numStakePerc.Size = new System.Drawing.Size(58, 20);
            this.numStakePerc.TabIndex = 19;
            this.numStakePerc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numStakePerc.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numStakePerc.ValueChanged += new System.EventHandler(this.NumStakePerc_ValueChanged);
            this.numStakePerc.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Num_MouseUp);
            // 
            // rbTicks
            // 
            this.rbTicks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbTicks.AutoSize = true;
            this.rbTicks.Checked = true;
            this.rbTicks.Location = new System.Drawing.Point(79, 78);
            this.rbTicks.Name = "rbTicks";
            this.rbTicks.Size = new System.Drawing.Size(51, 17);
            this.rbTicks.TabIndex = 20;
            this.rbTicks.TabStop = true;
            this.rbTicks.Text = "Ticks";
            this.rbTicks.UseVisualStyleBackColor = true;
            this.rbTicks.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
            // 
            // rbPricePerc
            // 
            this.rbPricePerc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rbPricePerc.AutoSize = true;
            this.rbPricePerc.Location = new System.Drawing.Point(135, 78);
            this.rbPricePerc.Name = "rbPricePerc";
            this.rbPricePerc.Size = new System.Drawing.Size(60, 17);
            this.rbPricePerc.TabIndex = 21;
            this.rbPricePerc.Text = "Price %";
            this.rbPricePerc.UseVisualStyleBackColor = true;
            this.rbPricePerc.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
            // 
            // UcToolTickOffset
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(this.rbPricePerc);
            this.Controls.Add(this.rbTicks);
            this.Controls.Add(this.numStakePerc);
            this.Controls.Add(this.numFromBetPrice);
            this.Controls.Add(this.chkHedge);
            this.Controls.Add(this.cmbRunners);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(lblMargina);
            this.Name = "UcToolTickOffset";
            this.Size = new System.Drawing.Size(274, 123);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numFromBetPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStakePerc)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.CheckBox chkToolEnabled;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ComboBox cmbRunners;
        private System.Windows.Forms.CheckBox chkHedge;
        private System.Windows.Forms.NumericUpDown numFromBetPrice;
        private System.Windows.Forms.NumericUpDown numStakePerc;
        private System.Windows.Forms.RadioButton rbTicks;
        private System.Windows.Forms.RadioButton rbPricePerc;
    }
}
