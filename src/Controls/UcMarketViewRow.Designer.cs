using System;
using NortaTor.Classes;
using NortaTor.F.Outcome;
using NortaTor.F.RunSel;
using NortaTor.Forms;

namespace NortaTor.Controls
{
    public partial class UcMarketViewRow : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel tlpIshodi;
        private System.Windows.Forms.Label lblFrame;
        private System.Windows.Forms.Label lblIshod3;
        private System.Windows.Forms.Label lblIshod2;
        private System.Windows.Forms.Label lblIshod1;
        private System.Windows.Forms.Label lblLastPriceMatched;
        private System.Windows.Forms.Label lblTotalAmountMatched;
        private System.Windows.Forms.Label lblMetadataLink;
        private UcPicBoxButton btnFloat;
        private System.Windows.Forms.Panel pnlBetButtons;
        private System.Windows.Forms.Button btnShare;
        private System.Windows.Forms.PictureBox picPriceVolumeChart;
        private System.Windows.Forms.Panel pnlData;
        private ClickableLabel lblRunner;
        private System.Windows.Forms.PictureBox picSilk;
        private System.Windows.Forms.Label lblSilkNumber;
        private System.Windows.Forms.ToolTip ttFloat;
        private System.Windows.Forms.ToolTip ttRunnerName;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            try
            {
                Outcome.OutcomeChanged -= Outcome_OutcomeChanged;
            }
            catch (Exception ex)
            {
                Logger.AddToLog(ex, LoggerMsgType.AppMsg);
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.lblFrame = new System.Windows.Forms.Label();
            this.pnlData = new System.Windows.Forms.Panel();
            this.tlpIshodi = new System.Windows.Forms.TableLayoutPanel();
            this.lblIshod3 = new System.Windows.Forms.Label();
            this.lblIshod2 = new System.Windows.Forms.Label();
            this.lblIshod1 = new System.Windows.Forms.Label();
            this.lblLastPriceMatched = new System.Windows.Forms.Label();
            this.lblTotalAmountMatched = new System.Windows.Forms.Label();
            this.btnShare = new System.Windows.Forms.Button();
            this.lblSilkNumber = new System.Windows.Forms.Label();
            this.lblMetadataLink = new System.Windows.Forms.Label();
            this.picSilk = new System.Windows.Forms.PictureBox();
            this.picPriceVolumeChart = new System.Windows.Forms.PictureBox();
            this.pnlBetButtons = new System.Windows.Forms.Panel();
            this.ttFloat = new System.Windows.Forms.ToolTip(this.components);
            this.ttRunnerName = new System.Windows.Forms.ToolTip(this.components);

            this.btnFloat = new NortaTor.Controls.UcPicBoxButton();
            this.lblRunner = new NortaTor.Controls.ClickableLabel();
            this.lblFrame.SuspendLayout();
            this.pnlData.SuspendLayout();
            this.tlpIshodi.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSilk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPriceVolumeChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFloat)).BeginInit();
            this.SuspendLayout();


            // lblFrame
            this.lblFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblFrame.Controls.Add(this.pnlData);
            this.lblFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFrame.Font = new System.Drawing.Font("Arial Narrow", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFrame.Location = new System.Drawing.Point(2, 0);
            this.lblFrame.Name = "lblFrame";
            this.lblFrame.Size = new System.Drawing.Size(996, 46);
            this.lblFrame.TabIndex = 35;
            this.lblFrame.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // pnlData
            // 
            this.pnlData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlData.Controls.Add(this.btnFloat);
            this.pnlData.Controls.Add(this.tlpIshodi);
            this.pnlData.Controls.Add(this.lblRunner);
            this.pnlData.Controls.Add(this.lblLastPriceMatched);
            this.pnlData.Controls.Add(this.lblTotalAmountMatched);
            this.pnlData.Location = new System.Drawing.Point(26, 0);
            this.pnlData.Name = "pnlData";
            this.pnlData.Size = new System.Drawing.Size(317, 44);
            this.pnlData.TabIndex = 47;

            // 
            // lblRunner
            // 
            this.lblRunner.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRunner.Location = new System.Drawing.Point(4, 3);
            this.lblRunner.Name = "lblRunner";
            this.lblRunner.Size = new System.Drawing.Size(174, 18);
            this.lblRunner.TabIndex = 45;
            this.lblRunner.Text = "Runner name";
            this.lblRunner.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRunner.Click += LblRunner_Click;
            // 
            // tlpIshodi
            // 
            this.tlpIshodi.AutoSize = true;
            this.tlpIshodi.BackColor = System.Drawing.Color.White;
            this.tlpIshodi.ColumnCount = 3;
            this.tlpIshodi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpIshodi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpIshodi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpIshodi.Controls.Add(this.lblIshod3, 2, 0);
            this.tlpIshodi.Controls.Add(this.lblIshod2, 1, 0);
            this.tlpIshodi.Controls.Add(this.lblIshod1, 0, 0);
            this.tlpIshodi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tlpIshodi.Location = new System.Drawing.Point(18, 23);
            this.tlpIshodi.Name = "tlpIshodi";
            this.tlpIshodi.RowCount = 1;
            this.tlpIshodi.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpIshodi.Size = new System.Drawing.Size(160, 18);
            this.tlpIshodi.TabIndex = 47;
            // 
            // lblIshod3
            // 
            this.lblIshod3.AutoSize = true;
            this.lblIshod3.BackColor = System.Drawing.Color.White;
            this.lblIshod3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIshod3.Location = new System.Drawing.Point(89, 0);
            this.lblIshod3.Name = "lblIshod3";
            this.lblIshod3.Size = new System.Drawing.Size(37, 13);
            this.lblIshod3.TabIndex = 48;
            this.lblIshod3.Text = "<is3>";
            // 
            // lblIshod2
            // 
            this.lblIshod2.AutoSize = true;
            this.lblIshod2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIshod2.Location = new System.Drawing.Point(46, 0);
            this.lblIshod2.Name = "lblIshod2";
            this.lblIshod2.Size = new System.Drawing.Size(37, 13);
            this.lblIshod2.TabIndex = 47;
            this.lblIshod2.Text = "<is2>";
            // 
            // lblIshod1
            // 
            this.lblIshod1.AutoSize = true;
            this.lblIshod1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIshod1.Location = new System.Drawing.Point(3, 0);
            this.lblIshod1.Name = "lblIshod1";
            this.lblIshod1.Size = new System.Drawing.Size(37, 13);
            this.lblIshod1.TabIndex = 46;
            this.lblIshod1.Text = "<is1>";
            // 
            // lblLastPriceMatched
            // 
            this.lblLastPriceMatched.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLastPriceMatched.ForeColor = System.Drawing.Color.Black;
            this.lblLastPriceMatched.Location = new System.Drawing.Point(230, 4);
            this.lblLastPriceMatched.Name = "lblLastPriceMatched";
            this.lblLastPriceMatched.Size = new System.Drawing.Size(67, 18);
            this.lblLastPriceMatched.TabIndex = 44;
            this.lblLastPriceMatched.Text = "/";
            this.lblLastPriceMatched.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotalAmountMatched
            // 
            this.lblTotalAmountMatched.AutoSize = true;
            this.lblTotalAmountMatched.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalAmountMatched.Location = new System.Drawing.Point(230, 26);
            this.lblTotalAmountMatched.Name = "lblTotalAmountMatched";
            this.lblTotalAmountMatched.Size = new System.Drawing.Size(10, 15);
            this.lblTotalAmountMatched.TabIndex = 43;
            this.lblTotalAmountMatched.Text = "/";
            // 
            // btnShare
            // 
            this.btnShare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShare.BackColor = System.Drawing.SystemColors.Control;
            this.btnShare.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnShare.Location = new System.Drawing.Point(349, 6);
            this.btnShare.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.btnShare.Name = "btnShare";
            this.btnShare.Size = new System.Drawing.Size(64, 34);
            this.btnShare.TabIndex = 44;
            this.btnShare.Text = "Share";
            this.btnShare.UseVisualStyleBackColor = false;
            this.btnShare.Visible = false;
            this.btnShare.VisibleChanged += BtnShare_VisibleChanged;
            this.btnShare.Click += BtnShare_Click;
            // 
            // lblSilkNumber
            // 
            this.lblSilkNumber.AutoSize = true;
            this.lblSilkNumber.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSilkNumber.ForeColor = System.Drawing.Color.Black;
            this.lblSilkNumber.Location = new System.Drawing.Point(23, 2);
            this.lblSilkNumber.Margin = new System.Windows.Forms.Padding(0);
            this.lblSilkNumber.Name = "lblSilkNumber";
            this.lblSilkNumber.Size = new System.Drawing.Size(0, 15);
            this.lblSilkNumber.TabIndex = 47;
            this.lblSilkNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblSilkNumber.Visible = false;
            // 
            // lblMetadataLink
            // 
            this.lblMetadataLink.AutoSize = true;
            this.lblMetadataLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMetadataLink.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMetadataLink.ForeColor = System.Drawing.Color.Blue;
            this.lblMetadataLink.Location = new System.Drawing.Point(6, 25);
            this.lblMetadataLink.Name = "lblMetadataLink";
            this.lblMetadataLink.Size = new System.Drawing.Size(19, 17);
            this.lblMetadataLink.TabIndex = 49;
            this.lblMetadataLink.Text = "M";
            this.lblMetadataLink.Visible = false;
            this.lblMetadataLink.Click += LblMetadataLink_Click;
            // 
            // picSilk
            // 
            this.picSilk.Cursor = System.Windows.Forms.Cursors.Default;
            this.picSilk.Location = new System.Drawing.Point(52, 12);
            this.picSilk.Name = "picSilk";
            this.picSilk.Size = new System.Drawing.Size(26, 21);
            this.picSilk.TabIndex = 47;
            this.picSilk.TabStop = false;
            this.picSilk.Visible = false;
            this.picSilk.LoadCompleted += PicSilk_LoadCompleted;
            // 
            // picPriceVolumeChart
            // 
            this.picPriceVolumeChart.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picPriceVolumeChart.InitialImage = null;
            this.picPriceVolumeChart.Location = new System.Drawing.Point(3, 1);
            this.picPriceVolumeChart.Name = "picPriceVolumeChart";
            this.picPriceVolumeChart.Size = new System.Drawing.Size(26, 23);
            this.picPriceVolumeChart.TabIndex = 46;
            this.picPriceVolumeChart.TabStop = false;
            this.picPriceVolumeChart.Click += PicPriceVolumeChart_Click;
            // 
            // pnlBetButtons
            // 
            this.pnlBetButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBetButtons.Location = new System.Drawing.Point(470, 0);
            this.pnlBetButtons.Name = "pnlBetButtons";
            this.pnlBetButtons.Size = new System.Drawing.Size(528, 46);
            this.pnlBetButtons.TabIndex = 50;

            // ttRunnerName
            //
            this.ttRunnerName.ShowAlways = true;

            // 
            // btnFloat
            // 
            this.btnFloat.BackColorDown = System.Drawing.Color.LightGray;
            this.btnFloat.BackColorUp = System.Drawing.Color.White;
            this.btnFloat.Image = global::NortaTor.Properties.Resources.ladder_runner_dock_15;
            this.btnFloat.Location = new System.Drawing.Point(203, 2);
            this.btnFloat.Name = "btnFloat";
            this.btnFloat.Size = new System.Drawing.Size(21, 22);
            this.btnFloat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnFloat.TabIndex = 67;
            this.btnFloat.TabStop = false;
            this.btnFloat.Click += new System.EventHandler(this.BtnFloat_Click);
            // 
            // UcMarketViewRow
            // 
            this.BackColor = System.Drawing.Color.White;

            this.Controls.Add(this.pnlBetButtons);
            this.Controls.Add(this.lblMetadataLink);
            this.Controls.Add(this.lblSilkNumber);
            this.Controls.Add(this.picSilk);
            this.Controls.Add(this.btnShare);
            this.Controls.Add(this.picPriceVolumeChart);
            this.Controls.Add(this.lblFrame);
            this.Name = "UcMarketViewRow";
            this.Padding = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.Size = new System.Drawing.Size(1000, 48);
            this.Resize += UcMarketViewRow_Resize;
            this.lblFrame.ResumeLayout(false);
            this.pnlData.ResumeLayout(false);
            this.pnlData.PerformLayout();
            this.tlpIshodi.ResumeLayout(false);
            this.tlpIshodi.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSilk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPriceVolumeChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFloat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
