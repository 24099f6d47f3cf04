using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls.BettingTools
{
    partial class UcToolDripFeed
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
            this.cmbRunners = new System.Windows.Forms.ComboBox();
            this.tlp = new System.Windows.Forms.TableLayoutPanel();
            this.numSecsBetween = new System.Windows.Forms.NumericUpDown();
            this.numStakeTotal = new System.Windows.Forms.NumericUpDown();
            this.numStakeDrip = new System.Windows.Forms.NumericUpDown();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.pnl = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbBack = new System.Windows.Forms.RadioButton();
            this.rbLay = new System.Windows.Forms.RadioButton();
            this.rbPriceLastTraded = new System.Windows.Forms.RadioButton();
            this.rbPriceBestAvailable = new System.Windows.Forms.RadioButton();
            System.Windows.Forms.Label lblMargina = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lblStake = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this.pnlTop.SuspendLayout();
            this.tlp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSecsBetween)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStakeTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStakeDrip)).BeginInit();
            this.pnl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMargina
            // 
            lblMargina.Dock = System.Windows.Forms.DockStyle.Top;
            lblMargina.Location = new System.Drawing.Point(0, 0);
            lblMargina.Name = "lblMargina";
            lblMargina.Size = new System.Drawing.Size(274, 3);
            lblMargina.TabIndex = 13;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Dock = System.Windows.Forms.DockStyle.Fill;
            label3.Location = new System.Drawing.Point(184, 2);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(85, 28);
            label3.TabIndex = 2;
            label3.Text = "Sec between submissions";
            label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblStake
            // 
            lblStake.AutoSize = true;
            lblStake.Dock = System.Windows.Forms.DockStyle.Fill;
            lblStake.Location = new System.Drawing.Point(5, 2);
            lblStake.Name = "label1";
            lblStake.Size = new System.Drawing.Size(83, 28);
            lblStake.TabIndex = 0;
            lblStake.Text = "Total stake";
            lblStake.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = System.Windows.Forms.DockStyle.Fill;
            label2.Location = new System.Drawing.Point(94, 2);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(84, 28);
            label2.TabIndex = 1;
            label2.Text = "Drip stake";
            label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.chkToolEnabled);
            this.pnlTop.Controls.Add(this.lblHeader);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 3);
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
            this.chkToolEnabled.TabIndex = 0;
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
            this.cmbRunners.Location = new System.Drawing.Point(0, 135);
            this.cmbRunners.Margin = new System.Windows.Forms.Padding(2);
            this.cmbRunners.Name = "cmbRunners";
            this.cmbRunners.Size = new System.Drawing.Size(274, 21);
            this.cmbRunners.TabIndex = 3;
            this.cmbRunners.SelectedIndexChanged += new System.EventHandler(this.CmbRunners_SelectedIndexChanged);
            // 
            // tlp
            // 
            this.tlp.ColumnCount = 3;
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tlp.Controls.Add(this.numSecsBetween, 2, 1);
            this.tlp.Controls.Add(label3, 2, 0);
            this.tlp.Controls.Add(lblStake, 0, 0);
            this.tlp.Controls.Add(label2, 1, 0);
            this.tlp.Controls.Add(this.numStakeTotal, 0, 1);
            this.tlp.Controls.Add(this.numStakeDrip, 1, 1);
            this.tlp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlp.Location = new System.Drawing.Point(0, 79);
            this.tlp.Name = "tlp";
            this.tlp.Padding = new System.Windows.Forms.Padding(2);
            this.tlp.RowCount = 2;
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tlp.Size = new System.Drawing.Size(274, 56);
            this.tlp.TabIndex = 2;
            // 
            // numSecsBetween
            // 
            this.numSecsBetween.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.numSecsBetween.Location = new System.Drawing.Point(184, 33);
            this.numSecsBetween.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numSecsBetween.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSecsBetween.Name = "numSecsBetween";
            this.numSecsBetween.Size = new System.Drawing.Size(85, 20);
            this.numSecsBetween.TabIndex = 2;
            this.numSecsBetween.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numSecsBetween.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numSecsBetween.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.numSecsBetween.Enter += new System.EventHandler(this.Num_Enter);
            this.numSecsBetween.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Num_MouseUp);
            // 
            // numStakeTotal
            // 
            this.numStakeTotal.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.numStakeTotal.DecimalPlaces = 2;
            this.numStakeTotal.Location = new System.Drawing.Point(5, 33);
            this.numStakeTotal.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numStakeTotal.Name = "numStakeTotal";
            this.numStakeTotal.Size = new System.Drawing.Size(83, 20);
            this.numStakeTotal.TabIndex = 0;
            this.numStakeTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numStakeTotal.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numStakeTotal.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.numStakeTotal.Enter += new System.EventHandler(this.Num_Enter);
            this.numStakeTotal.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Num_MouseUp);
            this.numStakeTotal.Validating += new System.ComponentModel.CancelEventHandler(this.NumStake_Validating);
            // 
            // numStakeDrip
            // 
            this.numStakeDrip.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.numStakeDrip.DecimalPlaces = 2;
            this.numStakeDrip.Location = new System.Drawing.Point(94, 33);
            this.numStakeDrip.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numStakeDrip.Name = "numStakeDrip";
            this.numStakeDrip.Size = new System.Drawing.Size(84, 20);
            this.numStakeDrip.TabIndex = 1;
            this.numStakeDrip.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numStakeDrip.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numStakeDrip.ValueChanged += new System.EventHandler(this.Num_ValueChanged);
            this.numStakeDrip.Enter += new System.EventHandler(this.Num_Enter);
            this.numStakeDrip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Num_MouseUp);
            this.numStakeDrip.Validating += new System.ComponentModel.CancelEventHandler(this.NumStake_Validating);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSubmit.Location = new System.Drawing.Point(198, 32);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 4;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.BtnSubmit_Click);
            // 
            // pnl
            // 
            this.pnl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnl.Controls.Add(this.panel1);
            this.pnl.Controls.Add(this.rbPriceLastTraded);
            this.pnl.Controls.Add(this.rbPriceBestAvailable);
            this.pnl.Location = new System.Drawing.Point(0, 30);
            this.pnl.Name = "pnl";
            this.pnl.Size = new System.Drawing.Size(274, 49);
            this.pnl.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbBack);
            this.panel1.Controls.Add(this.rbLay);
            this.panel1.Location = new System.Drawing.Point(5, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(145, 23);
            this.panel1.TabIndex = 0;
            // 
            // rbBack
            // 
            this.rbBack.AutoSize = true;
            this.rbBack.Checked = true;
            this.rbBack.Location = new System.Drawing.Point(5, 4);
            this.rbBack.Name = "rbBack";
            this.rbBack.Size = new System.Drawing.Size(50, 17);
            this.rbBack.TabIndex = 0;
            this.rbBack.TabStop = true;
            this.rbBack.Text = "Back";
            this.rbBack.UseVisualStyleBackColor = true;
            this.rbBack.CheckedChanged += new System.EventHandler(this.RbSide_CheckedChanged);
            // 
            // rbLay
            // 
            this.rbLay.AutoSize = true;
            this.rbLay.Location = new System.Drawing.Point(78, 3);
            this.rbLay.Name = "rbLay";
            this.rbLay.Size = new System.Drawing.Size(42, 17);
            this.rbLay.TabIndex = 1;
            this.rbLay.Text = "Lay";
            this.rbLay.UseVisualStyleBackColor = true;
            this.rbLay.CheckedChanged += new System.EventHandler(this.RbSide_CheckedChanged);
            // 
            // rbPriceLastTraded
            // 
            this.rbPriceLastTraded.AutoSize = true;
            this.rbPriceLastTraded.Location = new System.Drawing.Point(133, 28);
            this.rbPriceLastTraded.Name = "rbPriceLastTraded";
            this.rbPriceLastTraded.Size = new System.Drawing.Size(104, 17);
            this.rbPriceLastTraded.TabIndex = 2;
            this.rbPriceLastTraded.Text = "Last traded price";
            this.rbPriceLastTraded.UseVisualStyleBackColor = true;
            this.rbPriceLastTraded.CheckedChanged += new System.EventHandler(this.RbPrice_CheckedChanged);
            // 
            // rbPriceBestAvailable
            // 
            this.rbPriceBestAvailable.AutoSize = true;
            this.rbPriceBestAvailable.Checked = true;
            this.rbPriceBestAvailable.Location = new System.Drawing.Point(10, 28);
            this.rbPriceBestAvailable.Name = "rbPriceBestAvailable";
            this.rbPriceBestAvailable.Size = new System.Drawing.Size(117, 17);
            this.rbPriceBestAvailable.TabIndex = 1;
            this.rbPriceBestAvailable.TabStop = true;
            this.rbPriceBestAvailable.Text = "Best available price";
            this.rbPriceBestAvailable.UseVisualStyleBackColor = true;
            this.rbPriceBestAvailable.CheckedChanged += new System.EventHandler(this.RbPrice_CheckedChanged);
            // 
            // UcToolDripFeed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.pnl);
            this.Controls.Add(this.tlp);
            this.Controls.Add(this.cmbRunners);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(lblMargina);
            this.Name = "UcToolDripFeed";
            this.Size = new System.Drawing.Size(274, 156);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tlp.ResumeLayout(false);
            this.tlp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSecsBetween)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStakeTotal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStakeDrip)).EndInit();
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.CheckBox chkToolEnabled;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.ComboBox cmbRunners;
        private System.Windows.Forms.TableLayoutPanel tlp;
        private System.Windows.Forms.NumericUpDown numSecsBetween;
        private System.Windows.Forms.NumericUpDown numStakeTotal;
        private System.Windows.Forms.NumericUpDown numStakeDrip;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Panel pnl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbBack;
        private System.Windows.Forms.RadioButton rbLay;
        private System.Windows.Forms.RadioButton rbPriceLastTraded;
        private System.Windows.Forms.RadioButton rbPriceBestAvailable;
    }
}
