namespace NortaTor.F.Radar
{
    partial class FrmRadar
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
            this.txtFolderTeamNames = new System.Windows.Forms.TextBox();
            this.btnFolderBrowse = new System.Windows.Forms.Button();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpMatchingNames = new System.Windows.Forms.TabPage();
            this.btnMatchTeamNames = new System.Windows.Forms.Button();
            this.btnProcessSelectedFiles = new System.Windows.Forms.Button();
            this.btnClearTeamNameFiles = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.txtBetFairTeamNames = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtRadarTeamNames = new System.Windows.Forms.TextBox();
            this.btnLoadFiles = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lstTeamNameFiles = new System.Windows.Forms.ListBox();
            this.tpEvents = new System.Windows.Forms.TabPage();
            this.dgvRadar = new System.Windows.Forms.DataGridView();
            this.idDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bfStartDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.radarStartDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startDiffDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsEvents = new System.Windows.Forms.BindingSource(this.components);
            this.dsRadar = new DsRadar();
            this.fbdTeamNames = new System.Windows.Forms.FolderBrowserDialog();
            this.lstTeamsMatched = new System.Windows.Forms.ListBox();
            this.tcMain.SuspendLayout();
            this.tpMatchingNames.SuspendLayout();
            this.tpEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRadar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRadar)).BeginInit();
            this.SuspendLayout();
            // 
            // txtFolderTeamNames
            // 
            this.txtFolderTeamNames.Location = new System.Drawing.Point(87, 7);
            this.txtFolderTeamNames.Name = "txtFolderTeamNames";
            this.txtFolderTeamNames.Size = new System.Drawing.Size(644, 22);
            this.txtFolderTeamNames.TabIndex = 0;
            this.txtFolderTeamNames.Text = "c:\\Users\\jdoe\\Downloads\\NortaTor\\radar_html\\radar naziv timova\\";
            // 
            // btnFolderBrowse
            // 
            this.btnFolderBrowse.Location = new System.Drawing.Point(6, 6);
            this.btnFolderBrowse.Name = "btnFolderBrowse";
            this.btnFolderBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnFolderBrowse.TabIndex = 1;
            this.btnFolderBrowse.Text = "Browse...";
            this.btnFolderBrowse.UseVisualStyleBackColor = true;
            this.btnFolderBrowse.Click += new System.EventHandler(this.BtnFolderBrowse_Click);
            // 
            // tcMain
            // 
            this.tcMain.Controls.Add(this.tpMatchingNames);
            this.tcMain.Controls.Add(this.tpEvents);
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(1067, 481);
            this.tcMain.TabIndex = 2;
            // 
            // tpMatchingNames
            // 
            this.tpMatchingNames.Controls.Add(this.lstTeamsMatched);
            this.tpMatchingNames.Controls.Add(this.btnMatchTeamNames);
            this.tpMatchingNames.Controls.Add(this.btnProcessSelectedFiles);
            this.tpMatchingNames.Controls.Add(this.btnClearTeamNameFiles);
            this.tpMatchingNames.Controls.Add(this.label4);
            this.tpMatchingNames.Controls.Add(this.txtBetFairTeamNames);
            this.tpMatchingNames.Controls.Add(this.label3);
            this.tpMatchingNames.Controls.Add(this.txtRadarTeamNames);
            this.tpMatchingNames.Controls.Add(this.btnLoadFiles);
            this.tpMatchingNames.Controls.Add(this.label2);
            this.tpMatchingNames.Controls.Add(this.label1);
            this.tpMatchingNames.Controls.Add(this.lstTeamNameFiles);
            this.tpMatchingNames.Controls.Add(this.btnFolderBrowse);
            this.tpMatchingNames.Controls.Add(this.txtFolderTeamNames);
            this.tpMatchingNames.Location = new System.Drawing.Point(4, 25);
            this.tpMatchingNames.Name = "tpMatchingNames";
            this.tpMatchingNames.Padding = new System.Windows.Forms.Padding(3);
            this.tpMatchingNames.Size = new System.Drawing.Size(1059, 452);
            this.tpMatchingNames.TabIndex = 0;
            this.tpMatchingNames.Text = "Matching Names";
            this.tpMatchingNames.UseVisualStyleBackColor = true;
            // 
            // btnMatchTeamNames
            // 
            this.btnMatchTeamNames.Location = new System.Drawing.Point(722, 44);
            this.btnMatchTeamNames.Name = "btnMatchTeamNames";
            this.btnMatchTeamNames.Size = new System.Drawing.Size(142, 23);
            this.btnMatchTeamNames.TabIndex = 12;
            this.btnMatchTeamNames.Text = "Match Team Names";
            this.btnMatchTeamNames.UseVisualStyleBackColor = true;
            this.btnMatchTeamNames.Click += new System.EventHandler(this.BtnMatchTeamNames_Click);
            // 
            // btnProcessSelectedFiles
            // 
            this.btnProcessSelectedFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnProcessSelectedFiles.Location = new System.Drawing.Point(107, 423);
            this.btnProcessSelectedFiles.Name = "btnProcessSelectedFiles";
            this.btnProcessSelectedFiles.Size = new System.Drawing.Size(137, 23);
            this.btnProcessSelectedFiles.TabIndex = 11;
            this.btnProcessSelectedFiles.Text = "Process selected";
            this.btnProcessSelectedFiles.UseVisualStyleBackColor = true;
            this.btnProcessSelectedFiles.Click += new System.EventHandler(this.BtnProcessSelectedFiles_Click);
            // 
            // btnClearTeamNameFiles
            // 
            this.btnClearTeamNameFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClearTeamNameFiles.Location = new System.Drawing.Point(8, 423);
            this.btnClearTeamNameFiles.Name = "btnClearTeamNameFiles";
            this.btnClearTeamNameFiles.Size = new System.Drawing.Size(93, 23);
            this.btnClearTeamNameFiles.TabIndex = 10;
            this.btnClearTeamNameFiles.Text = "Clear List";
            this.btnClearTeamNameFiles.UseVisualStyleBackColor = true;
            this.btnClearTeamNameFiles.Click += new System.EventHandler(this.BtnClearTeamNameFiles_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(719, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 16);
            this.label4.TabIndex = 8;
            this.label4.Text = "BetFair team names";
            // 
            // txtBetFairTeamNames
            // 
            this.txtBetFairTeamNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtBetFairTeamNames.Location = new System.Drawing.Point(539, 98);
            this.txtBetFairTeamNames.Multiline = true;
            this.txtBetFairTeamNames.Name = "txtBetFairTeamNames";
            this.txtBetFairTeamNames.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBetFairTeamNames.Size = new System.Drawing.Size(170, 346);
            this.txtBetFairTeamNames.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(536, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(128, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "BetFair team names";
            // 
            // txtRadarTeamNames
            // 
            this.txtRadarTeamNames.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtRadarTeamNames.Location = new System.Drawing.Point(355, 98);
            this.txtRadarTeamNames.Multiline = true;
            this.txtRadarTeamNames.Name = "txtRadarTeamNames";
            this.txtRadarTeamNames.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRadarTeamNames.Size = new System.Drawing.Size(170, 346);
            this.txtRadarTeamNames.TabIndex = 5;
            // 
            // btnLoadFiles
            // 
            this.btnLoadFiles.Location = new System.Drawing.Point(6, 44);
            this.btnLoadFiles.Name = "btnLoadFiles";
            this.btnLoadFiles.Size = new System.Drawing.Size(142, 23);
            this.btnLoadFiles.TabIndex = 4;
            this.btnLoadFiles.Text = "Load files";
            this.btnLoadFiles.UseVisualStyleBackColor = true;
            this.btnLoadFiles.Click += new System.EventHandler(this.BtnLoadFiles_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(352, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Radar team names";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 79);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(143, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Radar team name files";
            // 
            // lstTeamNameFiles
            // 
            this.lstTeamNameFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstTeamNameFiles.FormattingEnabled = true;
            this.lstTeamNameFiles.IntegralHeight = false;
            this.lstTeamNameFiles.ItemHeight = 16;
            this.lstTeamNameFiles.Location = new System.Drawing.Point(8, 98);
            this.lstTeamNameFiles.Name = "lstTeamNameFiles";
            this.lstTeamNameFiles.Size = new System.Drawing.Size(236, 319);
            this.lstTeamNameFiles.TabIndex = 2;
            // 
            // tpEvents
            // 
            this.tpEvents.Controls.Add(this.dgvRadar);
            this.tpEvents.Location = new System.Drawing.Point(4, 25);
            this.tpEvents.Name = "tpEvents";
            this.tpEvents.Padding = new System.Windows.Forms.Padding(3);
            this.tpEvents.Size = new System.Drawing.Size(1059, 452);
            this.tpEvents.TabIndex = 1;
            this.tpEvents.Text = "Events";
            this.tpEvents.UseVisualStyleBackColor = true;
            // 
            // dgvRadar
            // 
            this.dgvRadar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvRadar.AutoGenerateColumns = false;
            this.dgvRadar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRadar.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.idDataGridViewTextBoxColumn,
            this.eventDataGridViewTextBoxColumn,
            this.bfStartDataGridViewTextBoxColumn,
            this.radarStartDataGridViewTextBoxColumn,
            this.startDiffDataGridViewTextBoxColumn});
            this.dgvRadar.DataSource = this.bsEvents;
            this.dgvRadar.Location = new System.Drawing.Point(6, 80);
            this.dgvRadar.Name = "dgvRadar";
            this.dgvRadar.Size = new System.Drawing.Size(1047, 439);
            this.dgvRadar.TabIndex = 0;
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "Id";
            this.idDataGridViewTextBoxColumn.HeaderText = "Id";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            // 
            // eventDataGridViewTextBoxColumn
            // 
            this.eventDataGridViewTextBoxColumn.DataPropertyName = "Event";
            this.eventDataGridViewTextBoxColumn.HeaderText = "Event";
            this.eventDataGridViewTextBoxColumn.Name = "eventDataGridViewTextBoxColumn";
            // 
            // bfStartDataGridViewTextBoxColumn
            // 
            this.bfStartDataGridViewTextBoxColumn.DataPropertyName = "BfStart";
            this.bfStartDataGridViewTextBoxColumn.HeaderText = "BfStart";
            this.bfStartDataGridViewTextBoxColumn.Name = "bfStartDataGridViewTextBoxColumn";
            // 
            // radarStartDataGridViewTextBoxColumn
            // 
            this.radarStartDataGridViewTextBoxColumn.DataPropertyName = "RadarStart";
            this.radarStartDataGridViewTextBoxColumn.HeaderText = "RadarStart";
            this.radarStartDataGridViewTextBoxColumn.Name = "radarStartDataGridViewTextBoxColumn";
            // 
            // startDiffDataGridViewTextBoxColumn
            // 
            this.startDiffDataGridViewTextBoxColumn.DataPropertyName = "StartDiff";
            this.startDiffDataGridViewTextBoxColumn.HeaderText = "StartDiff";
            this.startDiffDataGridViewTextBoxColumn.Name = "startDiffDataGridViewTextBoxColumn";
            // 
            // bsEvents
            // 
            this.bsEvents.DataMember = "Events";
            this.bsEvents.DataSource = this.dsRadar;
            // 
            // dsRadar
            // 
            this.dsRadar.DataSetName = "DsRadar";
            this.dsRadar.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // fbdTeamNames
            // 
            this.fbdTeamNames.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // lstTeamsMatched
            // 
            this.lstTeamsMatched.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lstTeamsMatched.FormattingEnabled = true;
            this.lstTeamsMatched.IntegralHeight = false;
            this.lstTeamsMatched.ItemHeight = 16;
            this.lstTeamsMatched.Location = new System.Drawing.Point(722, 98);
            this.lstTeamsMatched.Name = "lstTeamsMatched";
            this.lstTeamsMatched.Size = new System.Drawing.Size(329, 319);
            this.lstTeamsMatched.TabIndex = 13;
            // 
            // FrmRadar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1067, 481);
            this.Controls.Add(this.tcMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmRadar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Radar";
            this.Load += new System.EventHandler(this.FrmRadar_Load);
            this.tcMain.ResumeLayout(false);
            this.tpMatchingNames.ResumeLayout(false);
            this.tpMatchingNames.PerformLayout();
            this.tpEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRadar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsRadar)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TextBox txtFolderTeamNames;
        private System.Windows.Forms.Button btnFolderBrowse;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpMatchingNames;
        private System.Windows.Forms.TabPage tpEvents;
        private System.Windows.Forms.FolderBrowserDialog fbdTeamNames;
        private System.Windows.Forms.DataGridView dgvRadar;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn bfStartDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn radarStartDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startDiffDataGridViewTextBoxColumn;
        private System.Windows.Forms.BindingSource bsEvents;
        private DsRadar dsRadar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstTeamNameFiles;
        private System.Windows.Forms.Button btnLoadFiles;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtBetFairTeamNames;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtRadarTeamNames;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnProcessSelectedFiles;
        private System.Windows.Forms.Button btnClearTeamNameFiles;
        private System.Windows.Forms.Button btnMatchTeamNames;
        private System.Windows.Forms.ListBox lstTeamsMatched;
    }
}
