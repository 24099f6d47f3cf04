namespace NortaTor.Controls
{
    partial class UcCountDowner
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
            this.components = new System.ComponentModel.Container();
            this.chkCancel = new System.Windows.Forms.CheckBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.lblCountDown = new System.Windows.Forms.Label();
            this.ttCancelCheckbox = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // chkCancel
            // 
            this.chkCancel.AutoSize = true;
            this.chkCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCancel.Location = new System.Drawing.Point(6, 2);
            this.chkCancel.Margin = new System.Windows.Forms.Padding(0);
            this.chkCancel.Name = "chkCancel";
            this.chkCancel.Size = new System.Drawing.Size(34, 17);
            this.chkCancel.TabIndex = 2;
            this.chkCancel.Text = "X";
            this.chkCancel.UseVisualStyleBackColor = true;
            this.chkCancel.CheckedChanged += new System.EventHandler(this.ChkCancel_CheckedChanged);
            // 
            // timer
            // 
            this.timer.Interval = 1000;
            this.timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // lblCountDown
            // 
            this.lblCountDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblCountDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCountDown.Location = new System.Drawing.Point(0, 21);
            this.lblCountDown.Name = "lblCountDown";
            this.lblCountDown.Size = new System.Drawing.Size(44, 25);
            this.lblCountDown.TabIndex = 3;
            this.lblCountDown.Text = "5";
            this.lblCountDown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // ttCancelCheckbox
            // 
            this.ttCancelCheckbox.ToolTipTitle = "Cancel the bet";
            // 
            // UcCountDowner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkCancel);
            this.Controls.Add(this.lblCountDown);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "UcCountDowner";
            this.Size = new System.Drawing.Size(44, 46);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkCancel;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label lblCountDown;
        private System.Windows.Forms.ToolTip ttCancelCheckbox;
    }
}
