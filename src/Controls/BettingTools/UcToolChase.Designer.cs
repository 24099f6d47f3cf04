namespace NortaTor.Controls.BettingTools
{
    partial class UcToolChase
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
            System.Windows.Forms.Label label3;
            this.pnlTop = new System.Windows.Forms.Panel();
            this.chkToolEnabled = new System.Windows.Forms.CheckBox();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmbRunners = new System.Windows.Forms.ComboBox();
            this.numTicksToMove = new System.Windows.Forms.NumericUpDown();
            this.numSecsBetweenMove = new System.Windows.Forms.NumericUpDown();
            this.numTotalTicksToMove = new System.Windows.Forms.NumericUpDown();
            lblMargina = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTicksToMove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSecsBetweenMove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalTicksToMove)).BeginInit();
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
            label1.Location = new System.Drawing.Point(7, 36);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(72, 13);
            label1.TabIndex = 20;
            label1.Text = "Ticks to move";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(95, 36);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(85, 13);
            label2.TabIndex = 21;
            label2.Text = "Secs between";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(190, 36);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(80, 13);
            label3.TabIndex = 22;
            label3.Text = "Total ticks";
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
            this.cmbRunners.Location = new System.Drawing.Point(0, 79);
            this.cmbRunners.Margin = new System.Windows.Forms.Padding(2);
            this.cmbRunners.Name = "cmbRunners";
            this.cmbRunners.Size = new System.Drawing.Size(274, 21);
            this.cmbRunners.TabIndex = 16;
            this.cmbRunners.SelectedIndexChanged += new System.EventHandler(this.CmbRunners_SelectedIndexChanged);
            // 
            // numTicksToMove
            // 
            this.numTicksToMove.Location = new System.Drawing.Point(15, 52);
            this.numTicksToMove.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTicksToMove.Name = "numTicksToMove";
            this.numTicksToMove.Size = new System.Drawing.Size(58, 20);
            this.numTicksToMove.TabIndex = 17;
            this.numTicksToMove.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numTicksToMove.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numTicksToMove.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.numTicksToMove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Num_MouseUp);
            // 
            // numSecsBetweenMove
            // 
            this.numSecsBetweenMove.Location = new System.Drawing.Point(103, 52);
            this.numSecsBetweenMove.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSecsBetweenMove.Name = "numSecsBetweenMove";
            this.numSecsBetweenMove.Size = new System.Drawing.Size(58, 20);
            this.numSecsBetweenMove.TabIndex = 18;
            this.numSecsBetweenMove.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numSecsBetweenMove.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numSecsBetweenMove.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.numSecsBetweenMove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Num_MouseUp);
            // 
            // numTotalTicksToMove
            // 
            this.numTotalTicksToMove.Location = new System.Drawing.Point(193, 52);
            this.numTotalTicksToMove.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTotalTicksToMove.Name = "numTotalTicksToMove";
            this.numTotalTicksToMove.Size = new System.Drawing.Size(58, 20);
            this.numTotalTicksToMove.TabIndex = 19;
            this.numTotalTicksToMove.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numTotalTicksToMove.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numTotalTicksToMove.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.numTotalTicksToMove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Num_MouseUp);
            // 
            // UcToolChase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(this.numTotalTicksToMove);
            this.Controls.Add(this.numSecsBetweenMove);
            this.Controls.Add(this.numTicksToMove);
            this.Controls.Add(this.cmbRunners);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(lblMargina);
            this.Name = "UcToolChase";
            this.Size = new System.Drawing.Size(274, 100);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTicksToMove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSecsBetweenMove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalTicksToMove)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.CheckBox chkToolEnabled;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ComboBox cmbRunners;
        private System.Windows.Forms.NumericUpDown numTicksToMove;
        private System.Windows.Forms.NumericUpDown numSecsBetweenMove;
        private System.Windows.Forms.NumericUpDown numTotalTicksToMove;
    }
}
