namespace NortaTor.Controls.BettingTools
{
    partial class UcToolFillOrKill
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
            this.pnlTop = new System.Windows.Forms.Panel();
            this.chkToolEnabled = new System.Windows.Forms.CheckBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmbRunners = new System.Windows.Forms.ComboBox();
            this.numSecsToCancel = new System.Windows.Forms.NumericUpDown();
            lblMargina = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSecsToCancel)).BeginInit();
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
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(7, 40);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(93, 13);
            label1.TabIndex = 18;
            label1.Text = "Seconds to cancel";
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
            this.cmbRunners.Location = new System.Drawing.Point(0, 64);
            this.cmbRunners.Margin = new System.Windows.Forms.Padding(2);
            this.cmbRunners.Name = "cmbRunners";
            this.cmbRunners.Size = new System.Drawing.Size(274, 21);
            this.cmbRunners.TabIndex = 16;
            this.cmbRunners.SelectedIndexChanged += new System.EventHandler(this.CmbRunners_SelectedIndexChanged);
            // 
            // numSecsToCancel
            // 
            this.numSecsToCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numSecsToCancel.Location = new System.Drawing.Point(180, 37);
            this.numSecsToCancel.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSecsToCancel.Name = "numSecsToCancel";
            this.numSecsToCancel.Size = new System.Drawing.Size(58, 20);
            this.numSecsToCancel.TabIndex = 17;
            this.numSecsToCancel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numSecsToCancel.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numSecsToCancel.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.numSecsToCancel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Num_MouseUp);
            // 
            // UcToolFillOrKill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(label1);
            this.Controls.Add(this.numSecsToCancel);
            this.Controls.Add(this.cmbRunners);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(lblMargina);
            this.Name = "UcToolFillOrKill";
            this.Size = new System.Drawing.Size(274, 85);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSecsToCancel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.CheckBox chkToolEnabled;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ComboBox cmbRunners;
        private System.Windows.Forms.NumericUpDown numSecsToCancel;
    }
}
