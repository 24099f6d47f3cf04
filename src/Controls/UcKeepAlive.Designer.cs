namespace NortaTor.Controls
{
    partial class UcKeepAlive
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
            this.chkPokrenuto = new System.Windows.Forms.CheckBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.cmbInterval = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPozivi = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkPokrenuto
            // 
            this.chkPokrenuto.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkPokrenuto.Location = new System.Drawing.Point(3, 3);
            this.chkPokrenuto.Name = "chkPokrenuto";
            this.chkPokrenuto.Size = new System.Drawing.Size(84, 24);
            this.chkPokrenuto.TabIndex = 0;
            this.chkPokrenuto.Text = "Zaustavljeno";
            this.chkPokrenuto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkPokrenuto.UseVisualStyleBackColor = true;
            this.chkPokrenuto.CheckedChanged += new System.EventHandler(this.ChkPokrenuto_CheckedChanged);
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 60000;
            this.timer.Tick += new System.EventHandler(this.Timer_Tick);
            // 
            // cmbInterval
            // 
            this.cmbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbInterval.FormattingEnabled = true;
            this.cmbInterval.Items.AddRange(new object[] {
            "1",
            "5",
            "10",
            "20",
            "30",
            "60",
            "120",
            "180",
            "240",
            "360",
            "480"});
            this.cmbInterval.Location = new System.Drawing.Point(93, 4);
            this.cmbInterval.Name = "cmbInterval";
            this.cmbInterval.Size = new System.Drawing.Size(55, 21);
            this.cmbInterval.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(154, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "min";
            // 
            // btnPozivi
            // 
            this.btnPozivi.Location = new System.Drawing.Point(187, 4);
            this.btnPozivi.Name = "btnPozivi";
            this.btnPozivi.Size = new System.Drawing.Size(75, 23);
            this.btnPozivi.TabIndex = 3;
            this.btnPozivi.Text = "Pozivi";
            this.btnPozivi.UseVisualStyleBackColor = true;
            this.btnPozivi.Click += new System.EventHandler(this.BtnPozivi_Click);
            // 
            // UcKeepAlive
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnPozivi);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbInterval);
            this.Controls.Add(this.chkPokrenuto);
            this.Name = "UcKeepAlive";
            this.Size = new System.Drawing.Size(265, 31);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkPokrenuto;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.ComboBox cmbInterval;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPozivi;
    }
}
