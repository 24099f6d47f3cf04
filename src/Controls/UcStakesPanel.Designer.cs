namespace NortaTor.Controls
{
    partial class UcStakesPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcStakesPanel));
            this.tlpStakes = new System.Windows.Forms.TableLayoutPanel();
            this.btnStakeLiab = new NortaTor.Controls.UcStakeLiabHoriz();
            this.btnLMS = new System.Windows.Forms.Button();
            this.btnStake5 = new System.Windows.Forms.Button();
            this.btnStake1 = new System.Windows.Forms.Button();
            this.btnStake6 = new System.Windows.Forms.Button();
            this.btnStake2 = new System.Windows.Forms.Button();
            this.btnStake7 = new System.Windows.Forms.Button();
            this.btnStake3 = new System.Windows.Forms.Button();
            this.btnStake8 = new System.Windows.Forms.Button();
            this.btnStake9 = new System.Windows.Forms.Button();
            this.btnStake4 = new System.Windows.Forms.Button();
            this.btnStake10 = new System.Windows.Forms.Button();
            this.btnNet = new System.Windows.Forms.Button();
            this.txtStake = new NortaTor.Controls.UcStake();
            this.tlpStakes.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpStakes
            // 
            this.tlpStakes.ColumnCount = 7;
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66544F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66544F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66544F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66544F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66876F));
            this.tlpStakes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66949F));
            this.tlpStakes.Controls.Add(this.btnStakeLiab, 0, 0);
            this.tlpStakes.Controls.Add(this.btnLMS, 1, 0);
            this.tlpStakes.Controls.Add(this.btnStake5, 1, 1);
            this.tlpStakes.Controls.Add(this.btnStake1, 2, 0);
            this.tlpStakes.Controls.Add(this.btnStake6, 2, 1);
            this.tlpStakes.Controls.Add(this.btnStake2, 3, 0);
            this.tlpStakes.Controls.Add(this.btnStake7, 3, 1);
            this.tlpStakes.Controls.Add(this.btnStake3, 4, 0);
            this.tlpStakes.Controls.Add(this.btnStake8, 4, 1);
            this.tlpStakes.Controls.Add(this.btnStake9, 5, 1);
            this.tlpStakes.Controls.Add(this.btnStake4, 5, 0);
            this.tlpStakes.Controls.Add(this.btnStake10, 6, 1);
            this.tlpStakes.Controls.Add(this.btnNet, 6, 0);
            this.tlpStakes.Controls.Add(this.txtStake, 0, 1);
            this.tlpStakes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpStakes.Location = new System.Drawing.Point(0, 0);
            this.tlpStakes.Name = "tlpStakes";
            this.tlpStakes.RowCount = 2;
            this.tlpStakes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpStakes.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpStakes.Size = new System.Drawing.Size(398, 54);
            this.tlpStakes.TabIndex = 14;
            // 
            // btnStakeLiab
            // 
            this.btnStakeLiab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStakeLiab.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStakeLiab.Image = ((System.Drawing.Image)(resources.GetObject("btnStakeLiab.Image")));
            this.btnStakeLiab.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStakeLiab.Location = new System.Drawing.Point(0, 0);
            this.btnStakeLiab.Margin = new System.Windows.Forms.Padding(0);
            this.btnStakeLiab.Name = "btnStakeLiab";
            this.btnStakeLiab.Size = new System.Drawing.Size(85, 27);
            this.btnStakeLiab.Value = NortaTor.Classes.StakeLiability.Liability;
            this.btnStakeLiab.TabIndex = 12;
            this.btnStakeLiab.Text = "LIABILITY";
            this.btnStakeLiab.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStakeLiab.UseVisualStyleBackColor = true;
            // 
            // btnLMS
            // 
            this.btnLMS.BackColor = System.Drawing.Color.Silver;
            this.btnLMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnLMS.Enabled = false;
            this.btnLMS.Font = new System.Drawing.Font("Arial", 10F);
            this.btnLMS.Location = new System.Drawing.Point(85, 0);
            this.btnLMS.Margin = new System.Windows.Forms.Padding(0);
            this.btnLMS.Name = "btnLMS";
            this.btnLMS.Size = new System.Drawing.Size(52, 27);
            this.btnLMS.TabIndex = 0;
            this.btnLMS.Text = "LMS";
            this.btnLMS.UseVisualStyleBackColor = false;
            this.btnLMS.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake5
            // 
            this.btnStake5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake5.Font = new System.Drawing.Font("Arial", 10F);
            this.btnStake5.Location = new System.Drawing.Point(85, 27);
            this.btnStake5.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake5.Name = "btnStake5";
            this.btnStake5.Size = new System.Drawing.Size(52, 27);
            this.btnStake5.TabIndex = 6;
            this.btnStake5.Text = "2";
            this.btnStake5.UseVisualStyleBackColor = true;
            this.btnStake5.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake1
            // 
            this.btnStake1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake1.Font = new System.Drawing.Font("Arial", 10F);
            this.btnStake1.Location = new System.Drawing.Point(137, 0);
            this.btnStake1.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake1.Name = "btnStake1";
            this.btnStake1.Size = new System.Drawing.Size(52, 27);
            this.btnStake1.TabIndex = 1;
            this.btnStake1.Text = "2";
            this.btnStake1.UseVisualStyleBackColor = true;
            this.btnStake1.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake6
            // 
            this.btnStake6.BackColor = System.Drawing.Color.Gainsboro;
            this.btnStake6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake6.Font = new System.Drawing.Font("Arial", 10F);
            this.btnStake6.Location = new System.Drawing.Point(137, 27);
            this.btnStake6.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake6.Name = "btnStake6";
            this.btnStake6.Size = new System.Drawing.Size(52, 27);
            this.btnStake6.TabIndex = 7;
            this.btnStake6.Text = "2";
            this.btnStake6.UseVisualStyleBackColor = false;
            this.btnStake6.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake2
            // 
            this.btnStake2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStake2.Location = new System.Drawing.Point(189, 0);
            this.btnStake2.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake2.Name = "btnStake2";
            this.btnStake2.Size = new System.Drawing.Size(52, 27);
            this.btnStake2.TabIndex = 2;
            this.btnStake2.Text = "20";
            this.btnStake2.UseVisualStyleBackColor = true;
            this.btnStake2.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake7
            // 
            this.btnStake7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake7.Font = new System.Drawing.Font("Arial", 10F);
            this.btnStake7.Location = new System.Drawing.Point(189, 27);
            this.btnStake7.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake7.Name = "btnStake7";
            this.btnStake7.Size = new System.Drawing.Size(52, 27);
            this.btnStake7.TabIndex = 8;
            this.btnStake7.Text = "2";
            this.btnStake7.UseVisualStyleBackColor = true;
            this.btnStake7.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake3
            // 
            this.btnStake3.BackColor = System.Drawing.Color.Gainsboro;
            this.btnStake3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake3.Font = new System.Drawing.Font("Arial", 10F);
            this.btnStake3.Location = new System.Drawing.Point(241, 0);
            this.btnStake3.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake3.Name = "btnStake3";
            this.btnStake3.Size = new System.Drawing.Size(52, 27);
            this.btnStake3.TabIndex = 3;
            this.btnStake3.Text = "200";
            this.btnStake3.UseVisualStyleBackColor = false;
            this.btnStake3.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake8
            // 
            this.btnStake8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake8.Font = new System.Drawing.Font("Arial", 10F);
            this.btnStake8.Location = new System.Drawing.Point(241, 27);
            this.btnStake8.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake8.Name = "btnStake8";
            this.btnStake8.Size = new System.Drawing.Size(52, 27);
            this.btnStake8.TabIndex = 9;
            this.btnStake8.Text = "2";
            this.btnStake8.UseVisualStyleBackColor = true;
            this.btnStake8.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake9
            // 
            this.btnStake9.BackColor = System.Drawing.Color.Gainsboro;
            this.btnStake9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake9.Font = new System.Drawing.Font("Arial", 10F);
            this.btnStake9.Location = new System.Drawing.Point(293, 27);
            this.btnStake9.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake9.Name = "btnStake9";
            this.btnStake9.Size = new System.Drawing.Size(52, 27);
            this.btnStake9.TabIndex = 10;
            this.btnStake9.Text = "2";
            this.btnStake9.UseVisualStyleBackColor = false;
            this.btnStake9.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake4
            // 
            this.btnStake4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake4.Font = new System.Drawing.Font("Arial", 10F);
            this.btnStake4.Location = new System.Drawing.Point(293, 0);
            this.btnStake4.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake4.Name = "btnStake4";
            this.btnStake4.Size = new System.Drawing.Size(52, 27);
            this.btnStake4.TabIndex = 4;
            this.btnStake4.Text = "2000";
            this.btnStake4.UseVisualStyleBackColor = true;
            this.btnStake4.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnStake10
            // 
            this.btnStake10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnStake10.Font = new System.Drawing.Font("Arial", 10F);
            this.btnStake10.Location = new System.Drawing.Point(345, 27);
            this.btnStake10.Margin = new System.Windows.Forms.Padding(0);
            this.btnStake10.Name = "btnStake10";
            this.btnStake10.Size = new System.Drawing.Size(53, 27);
            this.btnStake10.TabIndex = 11;
            this.btnStake10.Text = "2";
            this.btnStake10.UseVisualStyleBackColor = true;
            this.btnStake10.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // btnNet
            // 
            this.btnNet.BackColor = System.Drawing.Color.Silver;
            this.btnNet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNet.Enabled = false;
            this.btnNet.Font = new System.Drawing.Font("Arial", 10F);
            this.btnNet.Location = new System.Drawing.Point(345, 0);
            this.btnNet.Margin = new System.Windows.Forms.Padding(0);
            this.btnNet.Name = "btnNet";
            this.btnNet.Size = new System.Drawing.Size(53, 27);
            this.btnNet.TabIndex = 5;
            this.btnNet.Text = "NET";
            this.btnNet.UseVisualStyleBackColor = false;
            this.btnNet.Click += new System.EventHandler(this.BtnStake_Click);
            // 
            // txtStake
            // 
            this.txtStake.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtStake.Font = new System.Drawing.Font("Arial Narrow", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStake.IzvorStakeVrednosti = NortaTor.Classes.StakeValueSource.Regular;
            this.txtStake.Location = new System.Drawing.Point(2, 29);
            this.txtStake.Margin = new System.Windows.Forms.Padding(2);
            this.txtStake.Name = "txtStake";
            this.txtStake.Size = new System.Drawing.Size(81, 25);
            this.txtStake.TabIndex = 13;
            this.txtStake.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtStake.Value = 0D;
            this.txtStake.ZeroNotAcceptable = false;
            // 
            // UcStakesPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpStakes);
            this.Name = "UcStakesPanel";
            this.Size = new System.Drawing.Size(398, 54);
            this.tlpStakes.ResumeLayout(false);
            this.tlpStakes.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpStakes;
        private System.Windows.Forms.Button btnStake10;
        private System.Windows.Forms.Button btnLMS;
        private System.Windows.Forms.Button btnStake9;
        private System.Windows.Forms.Button btnStake1;
        private System.Windows.Forms.Button btnStake8;
        private System.Windows.Forms.Button btnStake7;
        private System.Windows.Forms.Button btnStake2;
        private System.Windows.Forms.Button btnStake6;
        private System.Windows.Forms.Button btnStake3;
        private System.Windows.Forms.Button btnStake5;
        private System.Windows.Forms.Button btnStake4;
        private System.Windows.Forms.Button btnNet;
        private NortaTor.Controls.UcStakeLiabHoriz btnStakeLiab;
        private NortaTor.Controls.UcStake txtStake;
    }
}
