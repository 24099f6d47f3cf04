namespace NortaTor.Forms
{
    partial class FrmGridRunnerFloat
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlRunners = new System.Windows.Forms.Panel();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.btnOCB = new NortaTor.Controls.UcOneClickBetButton();
            this.ucTimeToStart = new NortaTor.Controls.UcTimeToStart();
            this.btnDutchAll = new System.Windows.Forms.Button();
            this.lblTotalMatched = new System.Windows.Forms.Label();
            this.ttCancelAll = new System.Windows.Forms.ToolTip(this.components);
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRunners
            // 
            this.pnlRunners.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlRunners.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRunners.Location = new System.Drawing.Point(4, 58);
            this.pnlRunners.Name = "pnlRunners";
            this.pnlRunners.Size = new System.Drawing.Size(733, 139);
            this.pnlRunners.TabIndex = 1;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = System.Drawing.SystemColors.Control;
            this.pnlHeader.Controls.Add(this.btnOCB);
            this.pnlHeader.Controls.Add(this.ucTimeToStart);
            this.pnlHeader.Controls.Add(this.btnDutchAll);
            this.pnlHeader.Controls.Add(this.lblTotalMatched);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlHeader.Location = new System.Drawing.Point(4, 26);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(733, 32);
            this.pnlHeader.TabIndex = 2;
            // 
            // btnOCB
            // 
            this.btnOCB.AutoSize = true;
            this.btnOCB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.btnOCB.BackColorPressed = System.Drawing.Color.LightGreen;
            this.btnOCB.BackColorReleased = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.btnOCB.Location = new System.Drawing.Point(227, 2);
            this.btnOCB.Name = "btnOCB";
            this.btnOCB.Pressed = false;
            this.btnOCB.Size = new System.Drawing.Size(101, 27);
            this.btnOCB.TabIndex = 49;
            this.btnOCB.Text = "One Click Bet";
            this.btnOCB.TextPressed = "One Click Bet";
            this.btnOCB.TextReleased = "One Click Bet";
            this.btnOCB.UseVisualStyleBackColor = false;
            // 
            // ucTimeToStart
            // 
            this.ucTimeToStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucTimeToStart.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucTimeToStart.Location = new System.Drawing.Point(575, 2);
            this.ucTimeToStart.Name = "ucTimeToStart";
            this.ucTimeToStart.Size = new System.Drawing.Size(155, 27);
            this.ucTimeToStart.TabIndex = 48;
            this.ucTimeToStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDutchAll
            // 
            this.btnDutchAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDutchAll.BackColor = System.Drawing.SystemColors.Control;
            this.btnDutchAll.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDutchAll.Location = new System.Drawing.Point(334, 2);
            this.btnDutchAll.Name = "btnDutchAll";
            this.btnDutchAll.Size = new System.Drawing.Size(64, 27);
            this.btnDutchAll.TabIndex = 47;
            this.btnDutchAll.Text = "Dutch All";
            this.btnDutchAll.UseVisualStyleBackColor = false;
            this.btnDutchAll.Click += new System.EventHandler(this.BtnDutchAll_Click);
            // 
            // lblTotalMatched
            // 
            this.lblTotalMatched.AutoSize = true;
            this.lblTotalMatched.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalMatched.Location = new System.Drawing.Point(14, 7);
            this.lblTotalMatched.Name = "lblTotalMatched";
            this.lblTotalMatched.Size = new System.Drawing.Size(12, 16);
            this.lblTotalMatched.TabIndex = 46;
            this.lblTotalMatched.Text = "/";
            this.lblTotalMatched.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ttCancelAll
            // 
            this.ttCancelAll.ShowAlways = true;
            // 
            // FrmGridRunnerFloat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BtnCloseVisible = true;
            this.BtnFloatVisible = true;
            this.BtnMinimizeVisible = true;
            this.BtnTopMostVisible = true;
            this.ClientSize = new System.Drawing.Size(741, 201);
            this.Controls.Add(this.pnlRunners);
            this.Controls.Add(this.pnlHeader);
            this.Minimized = false;
            this.Name = "FrmGridRunnerFloat";
            this.PnlTopVisible = true;
            this.ResizeDir = NortaTor.Classes.FloatFormsResizeDir.Horizontal;
            this.RestoredHeight = 201;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmGridRunnerFloating";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGridRunnerFloat_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmGridRunnerFloat_FormClosed);
            this.Load += new System.EventHandler(this.FrmGridRunnerFloating_Load);
            this.LocationChanged += new System.EventHandler(this.FrmGridRunnerFloat_LocationChanged);
            this.Controls.SetChildIndex(this.pnlHeader, 0);
            this.Controls.SetChildIndex(this.pnlRunners, 0);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlRunners;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblTotalMatched;
        private System.Windows.Forms.Button btnDutchAll;
        private NortaTor.Controls.UcTimeToStart ucTimeToStart;
        private NortaTor.Controls.UcOneClickBetButton btnOCB;
        private System.Windows.Forms.ToolTip ttCancelAll;
    }
}
