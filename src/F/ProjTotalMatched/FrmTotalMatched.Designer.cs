namespace NortaTor.F.ProjTotalMatched
{
    partial class FrmTotalMatched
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
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.btnMoveDataToRecords = new System.Windows.Forms.Button();
            this.btnLoadData = new System.Windows.Forms.Button();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.btnSaveData = new System.Windows.Forms.Button();
            this.gbMinBeforeMatch = new System.Windows.Forms.GroupBox();
            this.btnMarketBookSampling = new System.Windows.Forms.Button();
            this.numSampleMarketAfterMax = new System.Windows.Forms.NumericUpDown();
            this.numSampleMarketBeforeMax = new System.Windows.Forms.NumericUpDown();
            this.numSampleMarketAfterMin = new System.Windows.Forms.NumericUpDown();
            this.numSampleMarketBeforeMin = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tcMain = new System.Windows.Forms.TabControl();
            this.tpEvents = new System.Windows.Forms.TabPage();
            this.dgvEvents = new System.Windows.Forms.DataGridView();
            this.openDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.countryCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Competition = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Team1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Team2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsEvents = new System.Windows.Forms.BindingSource(this.components);
            this.ds = new NortaTor.F.ProjTotalMatched.DsTotalMatched();
            this.tpMarkets = new System.Windows.Forms.TabPage();
            this.dgvMarkets = new System.Windows.Forms.DataGridView();
            this.marketIdDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventIdDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OpenDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.marketTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beginDateTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beginTotalMatchedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endDateTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endTotalMatchedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InPlayTotalMatched = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsMarkets = new System.Windows.Forms.BindingSource(this.components);
            this.tpRecords = new System.Windows.Forms.TabPage();
            this.dgvRecords = new System.Windows.Forms.DataGridView();
            this.countryCodeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.competitionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventNameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.team1DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.team2DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.marketTypeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.openDateDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beginDateTimeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.beginTotalMatchedDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endDateTimeDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endTotalMatchedDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.inPlayTotalMatchedDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsRecords = new System.Windows.Forms.BindingSource(this.components);
            this.pnlRecordsHeader = new System.Windows.Forms.Panel();
            this.dtpFilterOpenDate = new System.Windows.Forms.DateTimePicker();
            this.txtFilterTeam = new System.Windows.Forms.TextBox();
            this.btnFilterRemove = new System.Windows.Forms.Button();
            this.btnFilterApply = new System.Windows.Forms.Button();
            this.txtFilterCompetition = new System.Windows.Forms.TextBox();
            this.txtFilterCountry = new System.Windows.Forms.TextBox();
            this.btnMarketCatSampling = new System.Windows.Forms.Button();
            this.dgvMessages = new System.Windows.Forms.DataGridView();
            this.msgDateTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.msgTextDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsMessages = new System.Windows.Forms.BindingSource(this.components);
            this.timMBook = new System.Windows.Forms.Timer(this.components);
            this.timMCat = new System.Windows.Forms.Timer(this.components);
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            this.gbMinBeforeMatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleMarketAfterMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleMarketBeforeMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleMarketAfterMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleMarketBeforeMin)).BeginInit();
            this.tcMain.SuspendLayout();
            this.tpEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.tpMarkets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarkets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMarkets)).BeginInit();
            this.tpRecords.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecords)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRecords)).BeginInit();
            this.pnlRecordsHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMessages)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(236, 10);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(44, 16);
            label5.TabIndex = 3;
            label5.Text = "Team";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(236, 38);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(73, 16);
            label6.TabIndex = 4;
            label6.Text = "Open Date";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(14, 38);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(79, 16);
            label4.TabIndex = 0;
            label4.Text = "Competition";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(14, 10);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(53, 16);
            label3.TabIndex = 0;
            label3.Text = "Country";
            // 
            // scMain
            // 
            this.scMain.Cursor = System.Windows.Forms.Cursors.Default;
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scMain.Location = new System.Drawing.Point(0, 0);
            this.scMain.Margin = new System.Windows.Forms.Padding(0);
            this.scMain.Name = "scMain";
            this.scMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.btnMoveDataToRecords);
            this.scMain.Panel1.Controls.Add(this.btnLoadData);
            this.scMain.Panel1.Controls.Add(this.btnOpenFolder);
            this.scMain.Panel1.Controls.Add(this.btnSaveData);
            this.scMain.Panel1.Controls.Add(this.gbMinBeforeMatch);
            this.scMain.Panel1.Controls.Add(this.tcMain);
            this.scMain.Panel1.Controls.Add(this.btnMarketCatSampling);
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.dgvMessages);
            this.scMain.Size = new System.Drawing.Size(1146, 735);
            this.scMain.SplitterDistance = 546;
            this.scMain.TabIndex = 0;
            // 
            // btnMoveDataToRecords
            // 
            this.btnMoveDataToRecords.Location = new System.Drawing.Point(12, 446);
            this.btnMoveDataToRecords.Name = "btnMoveDataToRecords";
            this.btnMoveDataToRecords.Size = new System.Drawing.Size(189, 41);
            this.btnMoveDataToRecords.TabIndex = 9;
            this.btnMoveDataToRecords.Text = "MoveDataToRecords";
            this.btnMoveDataToRecords.UseVisualStyleBackColor = true;
            this.btnMoveDataToRecords.Click += new System.EventHandler(this.BtnMoveDataToRecords_Click);
            // 
            // btnLoadData
            // 
            this.btnLoadData.Location = new System.Drawing.Point(12, 399);
            this.btnLoadData.Name = "btnLoadData";
            this.btnLoadData.Size = new System.Drawing.Size(189, 41);
            this.btnLoadData.TabIndex = 8;
            this.btnLoadData.Text = "Load Data";
            this.btnLoadData.UseVisualStyleBackColor = true;
            this.btnLoadData.Click += new System.EventHandler(this.BtnLoadData_Click);
            // 
            // btnOpenFolder
            // 
            this.btnOpenFolder.Location = new System.Drawing.Point(12, 352);
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.Size = new System.Drawing.Size(189, 41);
            this.btnOpenFolder.TabIndex = 7;
            this.btnOpenFolder.Text = "Open folder...";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.BtnOpenFolder_Click);
            // 
            // btnSaveData
            // 
            this.btnSaveData.Location = new System.Drawing.Point(12, 305);
            this.btnSaveData.Name = "btnSaveData";
            this.btnSaveData.Size = new System.Drawing.Size(189, 41);
            this.btnSaveData.TabIndex = 6;
            this.btnSaveData.Text = "Save Data";
            this.btnSaveData.UseVisualStyleBackColor = true;
            this.btnSaveData.Click += new System.EventHandler(this.BtnSaveData_Click);
            // 
            // gbMinBeforeMatch
            // 
            this.gbMinBeforeMatch.Controls.Add(this.btnMarketBookSampling);
            this.gbMinBeforeMatch.Controls.Add(this.numSampleMarketAfterMax);
            this.gbMinBeforeMatch.Controls.Add(this.numSampleMarketBeforeMax);
            this.gbMinBeforeMatch.Controls.Add(this.numSampleMarketAfterMin);
            this.gbMinBeforeMatch.Controls.Add(this.numSampleMarketBeforeMin);
            this.gbMinBeforeMatch.Controls.Add(this.label2);
            this.gbMinBeforeMatch.Controls.Add(this.label1);
            this.gbMinBeforeMatch.Location = new System.Drawing.Point(12, 94);
            this.gbMinBeforeMatch.Name = "gbMinBeforeMatch";
            this.gbMinBeforeMatch.Size = new System.Drawing.Size(189, 179);
            this.gbMinBeforeMatch.TabIndex = 5;
            this.gbMinBeforeMatch.TabStop = false;
            this.gbMinBeforeMatch.Text = "Sampling market intervals";
            // 
            // btnMarketBookSampling
            // 
            this.btnMarketBookSampling.Location = new System.Drawing.Point(6, 132);
            this.btnMarketBookSampling.Name = "btnMarketBookSampling";
            this.btnMarketBookSampling.Size = new System.Drawing.Size(177, 41);
            this.btnMarketBookSampling.TabIndex = 5;
            this.btnMarketBookSampling.Text = "MarketBook Sampling";
            this.btnMarketBookSampling.UseVisualStyleBackColor = true;
            this.btnMarketBookSampling.Click += new System.EventHandler(this.BtnMarketBookSampling_Click);
            // 
            // numSampleMarketAfterMax
            // 
            this.numSampleMarketAfterMax.Location = new System.Drawing.Point(92, 96);
            this.numSampleMarketAfterMax.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numSampleMarketAfterMax.Name = "numSampleMarketAfterMax";
            this.numSampleMarketAfterMax.Size = new System.Drawing.Size(62, 22);
            this.numSampleMarketAfterMax.TabIndex = 4;
            this.numSampleMarketAfterMax.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // numSampleMarketBeforeMax
            // 
            this.numSampleMarketBeforeMax.Location = new System.Drawing.Point(92, 43);
            this.numSampleMarketBeforeMax.Name = "numSampleMarketBeforeMax";
            this.numSampleMarketBeforeMax.Size = new System.Drawing.Size(62, 22);
            this.numSampleMarketBeforeMax.TabIndex = 1;
            this.numSampleMarketBeforeMax.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // numSampleMarketAfterMin
            // 
            this.numSampleMarketAfterMin.Location = new System.Drawing.Point(10, 96);
            this.numSampleMarketAfterMin.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.numSampleMarketAfterMin.Name = "numSampleMarketAfterMin";
            this.numSampleMarketAfterMin.Size = new System.Drawing.Size(62, 22);
            this.numSampleMarketAfterMin.TabIndex = 2;
            this.numSampleMarketAfterMin.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // numSampleMarketBeforeMin
            // 
            this.numSampleMarketBeforeMin.Location = new System.Drawing.Point(10, 43);
            this.numSampleMarketBeforeMin.Name = "numSampleMarketBeforeMin";
            this.numSampleMarketBeforeMin.Size = new System.Drawing.Size(62, 22);
            this.numSampleMarketBeforeMin.TabIndex = 0;
            this.numSampleMarketBeforeMin.Value = new decimal(new int[] { 5, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Minutes from start";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Minutes before start:";
            // 
            // tcMain
            // 
            this.tcMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tcMain.Controls.Add(this.tpEvents);
            this.tcMain.Controls.Add(this.tpMarkets);
            this.tcMain.Controls.Add(this.tpRecords);
            this.tcMain.Location = new System.Drawing.Point(207, 12);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedIndex = 0;
            this.tcMain.Size = new System.Drawing.Size(936, 531);
            this.tcMain.TabIndex = 1;
            // 
            // tpEvents
            // 
            this.tpEvents.Controls.Add(this.dgvEvents);
            this.tpEvents.Location = new System.Drawing.Point(4, 25);
            this.tpEvents.Name = "tpEvents";
            this.tpEvents.Padding = new System.Windows.Forms.Padding(3);
            this.tpEvents.Size = new System.Drawing.Size(928, 502);
            this.tpEvents.TabIndex = 0;
            this.tpEvents.Text = "Events";
            this.tpEvents.UseVisualStyleBackColor = true;
            // 
            // dgvEvents
            // 
            this.dgvEvents.AllowUserToAddRows = false;
            this.dgvEvents.AutoGenerateColumns = false;
            this.dgvEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.openDateDataGridViewTextBoxColumn,
            this.countryCodeDataGridViewTextBoxColumn,
            this.Competition,
            this.eventIdDataGridViewTextBoxColumn,
            this.eventNameDataGridViewTextBoxColumn,
            this.Team1,
            this.Team2});
            this.dgvEvents.DataSource = this.bsEvents;
            this.dgvEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvEvents.Location = new System.Drawing.Point(3, 3);
            this.dgvEvents.Name = "dgvEvents";
            this.dgvEvents.ReadOnly = true;
            this.dgvEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvEvents.Size = new System.Drawing.Size(922, 496);
            this.dgvEvents.TabIndex = 2;
            // 
            // openDateDataGridViewTextBoxColumn
            // 
            this.openDateDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.openDateDataGridViewTextBoxColumn.DataPropertyName = "OpenDate";
            this.openDateDataGridViewTextBoxColumn.HeaderText = "OpenDate";
            this.openDateDataGridViewTextBoxColumn.Name = "openDateDataGridViewTextBoxColumn";
            this.openDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.openDateDataGridViewTextBoxColumn.Width = 95;
            // 
            // countryCodeDataGridViewTextBoxColumn
            // 
            this.countryCodeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.countryCodeDataGridViewTextBoxColumn.DataPropertyName = "CountryCode";
            this.countryCodeDataGridViewTextBoxColumn.HeaderText = "Country";
            this.countryCodeDataGridViewTextBoxColumn.Name = "countryCodeDataGridViewTextBoxColumn";
            this.countryCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.countryCodeDataGridViewTextBoxColumn.Width = 78;
            // 
            // Competition
            // 
            this.Competition.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Competition.DataPropertyName = "Competition";
            this.Competition.HeaderText = "Competition";
            this.Competition.Name = "Competition";
            this.Competition.ReadOnly = true;
            this.Competition.Width = 104;
            // 
            // eventIdDataGridViewTextBoxColumn
            // 
            this.eventIdDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.eventIdDataGridViewTextBoxColumn.DataPropertyName = "EventId";
            this.eventIdDataGridViewTextBoxColumn.HeaderText = "EventId";
            this.eventIdDataGridViewTextBoxColumn.Name = "eventIdDataGridViewTextBoxColumn";
            this.eventIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.eventIdDataGridViewTextBoxColumn.Width = 78;
            // 
            // eventNameDataGridViewTextBoxColumn
            // 
            this.eventNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.eventNameDataGridViewTextBoxColumn.DataPropertyName = "EventName";
            this.eventNameDataGridViewTextBoxColumn.HeaderText = "EventName";
            this.eventNameDataGridViewTextBoxColumn.Name = "eventNameDataGridViewTextBoxColumn";
            this.eventNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.eventNameDataGridViewTextBoxColumn.Width = 104;
            // 
            // Team1
            // 
            this.Team1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Team1.DataPropertyName = "Team1";
            this.Team1.HeaderText = "Team1";
            this.Team1.Name = "Team1";
            this.Team1.ReadOnly = true;
            this.Team1.Width = 76;
            // 
            // Team2
            // 
            this.Team2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Team2.DataPropertyName = "Team2";
            this.Team2.HeaderText = "Team2";
            this.Team2.Name = "Team2";
            this.Team2.ReadOnly = true;
            this.Team2.Width = 76;
            // 
            // bsEvents
            // 
            this.bsEvents.DataMember = "Events";
            this.bsEvents.DataSource = this.ds;
            this.bsEvents.Sort = "OpenDate";
            // 
            // ds
            // 
            this.ds.DataSetName = "DsTotalMatched";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tpMarkets
            // 
            this.tpMarkets.Controls.Add(this.dgvMarkets);
            this.tpMarkets.Location = new System.Drawing.Point(4, 22);
            this.tpMarkets.Name = "tpMarkets";
            this.tpMarkets.Padding = new System.Windows.Forms.Padding(3);
            this.tpMarkets.Size = new System.Drawing.Size(928, 505);
            this.tpMarkets.TabIndex = 1;
            this.tpMarkets.Text = "Markets";
            this.tpMarkets.UseVisualStyleBackColor = true;
            // 
            // dgvMarkets
            // 
            this.dgvMarkets.AllowUserToAddRows = false;
            this.dgvMarkets.AllowUserToDeleteRows = false;
            this.dgvMarkets.AutoGenerateColumns = false;
            this.dgvMarkets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMarkets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.marketIdDataGridViewTextBoxColumn,
            this.eventIdDataGridViewTextBoxColumn1,
            this.EventName,
            this.OpenDate,
            this.marketTypeDataGridViewTextBoxColumn,
            this.beginDateTimeDataGridViewTextBoxColumn,
            this.beginTotalMatchedDataGridViewTextBoxColumn,
            this.endDateTimeDataGridViewTextBoxColumn,
            this.endTotalMatchedDataGridViewTextBoxColumn,
            this.InPlayTotalMatched});
            this.dgvMarkets.DataSource = this.bsMarkets;
            this.dgvMarkets.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMarkets.Location = new System.Drawing.Point(3, 3);
            this.dgvMarkets.Name = "dgvMarkets";
            this.dgvMarkets.ReadOnly = true;
            this.dgvMarkets.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMarkets.Size = new System.Drawing.Size(922, 499);
            this.dgvMarkets.TabIndex = 3;
            // 
            // marketIdDataGridViewTextBoxColumn
            // 
            this.marketIdDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.marketIdDataGridViewTextBoxColumn.DataPropertyName = "MarketId";
            this.marketIdDataGridViewTextBoxColumn.HeaderText = "MarketId";
            this.marketIdDataGridViewTextBoxColumn.Name = "marketIdDataGridViewTextBoxColumn";
            this.marketIdDataGridViewTextBoxColumn.ReadOnly = true;
            this.marketIdDataGridViewTextBoxColumn.Width = 85;
            // 
            // eventIdDataGridViewTextBoxColumn1
            // 
            this.eventIdDataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.eventIdDataGridViewTextBoxColumn1.DataPropertyName = "EventId";
            this.eventIdDataGridViewTextBoxColumn1.HeaderText = "EventId";
            this.eventIdDataGridViewTextBoxColumn1.Name = "eventIdDataGridViewTextBoxColumn1";
            this.eventIdDataGridViewTextBoxColumn1.ReadOnly = true;
            this.eventIdDataGridViewTextBoxColumn1.Width = 78;
            // 
            // EventName
            // 
            this.EventName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.EventName.DataPropertyName = "EventName";
            this.EventName.HeaderText = "EventName";
            this.EventName.Name = "EventName";
            this.EventName.ReadOnly = true;
            this.EventName.Width = 104;
            // 
            // OpenDate
            // 
            this.OpenDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.OpenDate.DataPropertyName = "OpenDate";
            dataGridViewCellStyle1.Format = "t";
            dataGridViewCellStyle1.NullValue = null;
            this.OpenDate.DefaultCellStyle = dataGridViewCellStyle1;
            this.OpenDate.HeaderText = "OpenDate";
            this.OpenDate.Name = "OpenDate";
            this.OpenDate.ReadOnly = true;
            this.OpenDate.Width = 95;
            // 
            // marketTypeDataGridViewTextBoxColumn
            // 
            this.marketTypeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.marketTypeDataGridViewTextBoxColumn.DataPropertyName = "MarketType";
            this.marketTypeDataGridViewTextBoxColumn.HeaderText = "MarketType";
            this.marketTypeDataGridViewTextBoxColumn.Name = "marketTypeDataGridViewTextBoxColumn";
            this.marketTypeDataGridViewTextBoxColumn.ReadOnly = true;
            this.marketTypeDataGridViewTextBoxColumn.Width = 106;
            // 
            // beginDateTimeDataGridViewTextBoxColumn
            // 
            this.beginDateTimeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.beginDateTimeDataGridViewTextBoxColumn.DataPropertyName = "BeginDateTime";
            dataGridViewCellStyle2.Format = "t";
            this.beginDateTimeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.beginDateTimeDataGridViewTextBoxColumn.HeaderText = "BeginDateTime";
            this.beginDateTimeDataGridViewTextBoxColumn.Name = "beginDateTimeDataGridViewTextBoxColumn";
            this.beginDateTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.beginDateTimeDataGridViewTextBoxColumn.Width = 128;
            // 
            // beginTotalMatchedDataGridViewTextBoxColumn
            // 
            this.beginTotalMatchedDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.beginTotalMatchedDataGridViewTextBoxColumn.DataPropertyName = "BeginTotalMatched";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N0";
            dataGridViewCellStyle3.NullValue = null;
            this.beginTotalMatchedDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.beginTotalMatchedDataGridViewTextBoxColumn.HeaderText = "BeginTotalMatched";
            this.beginTotalMatchedDataGridViewTextBoxColumn.Name = "beginTotalMatchedDataGridViewTextBoxColumn";
            this.beginTotalMatchedDataGridViewTextBoxColumn.ReadOnly = true;
            this.beginTotalMatchedDataGridViewTextBoxColumn.Width = 151;
            // 
            // endDateTimeDataGridViewTextBoxColumn
            // 
            this.endDateTimeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.endDateTimeDataGridViewTextBoxColumn.DataPropertyName = "EndDateTime";
            dataGridViewCellStyle4.Format = "t";
            this.endDateTimeDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.endDateTimeDataGridViewTextBoxColumn.HeaderText = "EndDateTime";
            this.endDateTimeDataGridViewTextBoxColumn.Name = "endDateTimeDataGridViewTextBoxColumn";
            this.endDateTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.endDateTimeDataGridViewTextBoxColumn.Width = 117;
            // 
            // endTotalMatchedDataGridViewTextBoxColumn
            // 
            this.endTotalMatchedDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.endTotalMatchedDataGridViewTextBoxColumn.DataPropertyName = "EndTotalMatched";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N0";
            dataGridViewCellStyle5.NullValue = null;
            this.endTotalMatchedDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.endTotalMatchedDataGridViewTextBoxColumn.HeaderText = "EndTotalMatched";
            this.endTotalMatchedDataGridViewTextBoxColumn.Name = "endTotalMatchedDataGridViewTextBoxColumn";
            this.endTotalMatchedDataGridViewTextBoxColumn.ReadOnly = true;
            this.endTotalMatchedDataGridViewTextBoxColumn.Width = 140;
            // 
            // InPlayTotalMatched
            // 
            this.InPlayTotalMatched.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.InPlayTotalMatched.DataPropertyName = "InPlayTotalMatched";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "N0";
            dataGridViewCellStyle6.NullValue = null;
            this.InPlayTotalMatched.DefaultCellStyle = dataGridViewCellStyle6;
            this.InPlayTotalMatched.HeaderText = "InPlayTotalMatched";
            this.InPlayTotalMatched.Name = "InPlayTotalMatched";
            this.InPlayTotalMatched.ReadOnly = true;
            this.InPlayTotalMatched.Width = 153;
            // 
            // bsMarkets
            // 
            this.bsMarkets.DataMember = "Markets";
            this.bsMarkets.DataSource = this.ds;
            this.bsMarkets.Sort = "OpenDate, EventId, MarketType";
            // 
            // tpRecords
            // 
            this.tpRecords.Controls.Add(this.dgvRecords);
            this.tpRecords.Controls.Add(this.pnlRecordsHeader);
            this.tpRecords.Location = new System.Drawing.Point(4, 22);
            this.tpRecords.Name = "tpRecords";
            this.tpRecords.Padding = new System.Windows.Forms.Padding(3);
            this.tpRecords.Size = new System.Drawing.Size(928, 505);
            this.tpRecords.TabIndex = 2;
            this.tpRecords.Text = "Records";
            this.tpRecords.UseVisualStyleBackColor = true;
            // 
            // dgvRecords
            // 
            this.dgvRecords.AllowUserToAddRows = false;
            this.dgvRecords.AllowUserToDeleteRows = false;
            this.dgvRecords.AutoGenerateColumns = false;
            this.dgvRecords.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRecords.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.countryCodeDataGridViewTextBoxColumn1,
            this.competitionDataGridViewTextBoxColumn,
            this.eventNameDataGridViewTextBoxColumn1,
            this.team1DataGridViewTextBoxColumn,
            this.team2DataGridViewTextBoxColumn,
            this.marketTypeDataGridViewTextBoxColumn1,
            this.openDateDataGridViewTextBoxColumn1,
            this.beginDateTimeDataGridViewTextBoxColumn1,
            this.beginTotalMatchedDataGridViewTextBoxColumn1,
            this.endDateTimeDataGridViewTextBoxColumn1,
            this.endTotalMatchedDataGridViewTextBoxColumn1,
            this.inPlayTotalMatchedDataGridViewTextBoxColumn});
            this.dgvRecords.DataSource = this.bsRecords;
            this.dgvRecords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvRecords.Location = new System.Drawing.Point(3, 69);
            this.dgvRecords.Name = "dgvRecords";
            this.dgvRecords.ReadOnly = true;
            this.dgvRecords.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRecords.Size = new System.Drawing.Size(922, 433);
            this.dgvRecords.TabIndex = 1;
            this.dgvRecords.TabStop = false;
            // 
            // countryCodeDataGridViewTextBoxColumn1
            // 
            this.countryCodeDataGridViewTextBoxColumn1.DataPropertyName = "CountryCode";
            this.countryCodeDataGridViewTextBoxColumn1.HeaderText = "Country";
            this.countryCodeDataGridViewTextBoxColumn1.Name = "countryCodeDataGridViewTextBoxColumn1";
            this.countryCodeDataGridViewTextBoxColumn1.ReadOnly = true;
            this.countryCodeDataGridViewTextBoxColumn1.Width = 70;
            // 
            // competitionDataGridViewTextBoxColumn
            // 
            this.competitionDataGridViewTextBoxColumn.DataPropertyName = "Competition";
            this.competitionDataGridViewTextBoxColumn.HeaderText = "Competition";
            this.competitionDataGridViewTextBoxColumn.Name = "competitionDataGridViewTextBoxColumn";
            this.competitionDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // eventNameDataGridViewTextBoxColumn1
            // 
            this.eventNameDataGridViewTextBoxColumn1.DataPropertyName = "EventName";
            this.eventNameDataGridViewTextBoxColumn1.HeaderText = "EventName";
            this.eventNameDataGridViewTextBoxColumn1.Name = "eventNameDataGridViewTextBoxColumn1";
            this.eventNameDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // team1DataGridViewTextBoxColumn
            // 
            this.team1DataGridViewTextBoxColumn.DataPropertyName = "Team1";
            this.team1DataGridViewTextBoxColumn.HeaderText = "Team1";
            this.team1DataGridViewTextBoxColumn.Name = "team1DataGridViewTextBoxColumn";
            this.team1DataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // team2DataGridViewTextBoxColumn
            // 
            this.team2DataGridViewTextBoxColumn.DataPropertyName = "Team2";
            this.team2DataGridViewTextBoxColumn.HeaderText = "Team2";
            this.team2DataGridViewTextBoxColumn.Name = "team2DataGridViewTextBoxColumn";
            this.team2DataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // marketTypeDataGridViewTextBoxColumn1
            // 
            this.marketTypeDataGridViewTextBoxColumn1.DataPropertyName = "MarketType";
            this.marketTypeDataGridViewTextBoxColumn1.HeaderText = "MarketType";
            this.marketTypeDataGridViewTextBoxColumn1.Name = "marketTypeDataGridViewTextBoxColumn1";
            this.marketTypeDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // openDateDataGridViewTextBoxColumn1
            // 
            this.openDateDataGridViewTextBoxColumn1.DataPropertyName = "OpenDate";
            this.openDateDataGridViewTextBoxColumn1.HeaderText = "OpenDate";
            this.openDateDataGridViewTextBoxColumn1.Name = "openDateDataGridViewTextBoxColumn1";
            this.openDateDataGridViewTextBoxColumn1.ReadOnly = true;
            this.openDateDataGridViewTextBoxColumn1.Width = 125;
            // 
            // beginDateTimeDataGridViewTextBoxColumn1
            // 
            this.beginDateTimeDataGridViewTextBoxColumn1.DataPropertyName = "BeginDateTime";
            dataGridViewCellStyle7.Format = "t";
            dataGridViewCellStyle7.NullValue = null;
            this.beginDateTimeDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle7;
            this.beginDateTimeDataGridViewTextBoxColumn1.HeaderText = "BeginDateTime";
            this.beginDateTimeDataGridViewTextBoxColumn1.Name = "beginDateTimeDataGridViewTextBoxColumn1";
            this.beginDateTimeDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // beginTotalMatchedDataGridViewTextBoxColumn1
            // 
            this.beginTotalMatchedDataGridViewTextBoxColumn1.DataPropertyName = "BeginTotalMatched";
            dataGridViewCellStyle8.Format = "N0";
            this.beginTotalMatchedDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle8;
            this.beginTotalMatchedDataGridViewTextBoxColumn1.HeaderText = "BeginTotalMatched";
            this.beginTotalMatchedDataGridViewTextBoxColumn1.Name = "beginTotalMatchedDataGridViewTextBoxColumn1";
            this.beginTotalMatchedDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // endDateTimeDataGridViewTextBoxColumn1
            // 
            this.endDateTimeDataGridViewTextBoxColumn1.DataPropertyName = "EndDateTime";
            dataGridViewCellStyle9.Format = "t";
            this.endDateTimeDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle9;
            this.endDateTimeDataGridViewTextBoxColumn1.HeaderText = "EndDateTime";
            this.endDateTimeDataGridViewTextBoxColumn1.Name = "endDateTimeDataGridViewTextBoxColumn1";
            this.endDateTimeDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // endTotalMatchedDataGridViewTextBoxColumn1
            // 
            this.endTotalMatchedDataGridViewTextBoxColumn1.DataPropertyName = "EndTotalMatched";
            dataGridViewCellStyle10.Format = "N0";
            this.endTotalMatchedDataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle10;
            this.endTotalMatchedDataGridViewTextBoxColumn1.HeaderText = "EndTotalMatched";
            this.endTotalMatchedDataGridViewTextBoxColumn1.Name = "endTotalMatchedDataGridViewTextBoxColumn1";
            this.endTotalMatchedDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // inPlayTotalMatchedDataGridViewTextBoxColumn
            // 
            this.inPlayTotalMatchedDataGridViewTextBoxColumn.DataPropertyName = "InPlayTotalMatched";
            dataGridViewCellStyle11.Format = "N0";
            this.inPlayTotalMatchedDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle11;
            this.inPlayTotalMatchedDataGridViewTextBoxColumn.HeaderText = "InPlayTotalMatched";
            this.inPlayTotalMatchedDataGridViewTextBoxColumn.Name = "inPlayTotalMatchedDataGridViewTextBoxColumn";
            this.inPlayTotalMatchedDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bsRecords
            // 
            this.bsRecords.DataMember = "Records";
            this.bsRecords.DataSource = this.ds;
            this.bsRecords.Sort = "OpenDate, EventId, MarketType";
            // 
            // pnlRecordsHeader
            // 
            this.pnlRecordsHeader.Controls.Add(this.dtpFilterOpenDate);
            this.pnlRecordsHeader.Controls.Add(this.txtFilterTeam);
            this.pnlRecordsHeader.Controls.Add(label5);
            this.pnlRecordsHeader.Controls.Add(label6);
            this.pnlRecordsHeader.Controls.Add(this.btnFilterRemove);
            this.pnlRecordsHeader.Controls.Add(this.btnFilterApply);
            this.pnlRecordsHeader.Controls.Add(this.txtFilterCompetition);
            this.pnlRecordsHeader.Controls.Add(label4);
            this.pnlRecordsHeader.Controls.Add(this.txtFilterCountry);
            this.pnlRecordsHeader.Controls.Add(label3);
            this.pnlRecordsHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlRecordsHeader.Location = new System.Drawing.Point(3, 3);
            this.pnlRecordsHeader.Name = "pnlRecordsHeader";
            this.pnlRecordsHeader.Size = new System.Drawing.Size(922, 66);
            this.pnlRecordsHeader.TabIndex = 0;
            // 
            // dtpFilterOpenDate
            // 
            this.dtpFilterOpenDate.Checked = false;
            this.dtpFilterOpenDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFilterOpenDate.Location = new System.Drawing.Point(321, 36);
            this.dtpFilterOpenDate.Name = "dtpFilterOpenDate";
            this.dtpFilterOpenDate.ShowCheckBox = true;
            this.dtpFilterOpenDate.Size = new System.Drawing.Size(122, 22);
            this.dtpFilterOpenDate.TabIndex = 4;
            // 
            // txtFilterTeam
            // 
            this.txtFilterTeam.Location = new System.Drawing.Point(321, 8);
            this.txtFilterTeam.Name = "txtFilterTeam";
            this.txtFilterTeam.Size = new System.Drawing.Size(122, 22);
            this.txtFilterTeam.TabIndex = 3;
            // 
            // btnFilterRemove
            // 
            this.btnFilterRemove.Location = new System.Drawing.Point(604, 35);
            this.btnFilterRemove.Name = "btnFilterRemove";
            this.btnFilterRemove.Size = new System.Drawing.Size(92, 25);
            this.btnFilterRemove.TabIndex = 11;
            this.btnFilterRemove.Text = "Show All";
            this.btnFilterRemove.UseVisualStyleBackColor = true;
            this.btnFilterRemove.Click += new System.EventHandler(this.BtnFilterRemove_Click);
            // 
            // btnFilterApply
            // 
            this.btnFilterApply.Location = new System.Drawing.Point(604, 6);
            this.btnFilterApply.Name = "btnFilterApply";
            this.btnFilterApply.Size = new System.Drawing.Size(92, 25);
            this.btnFilterApply.TabIndex = 10;
            this.btnFilterApply.Text = "Apply Filter";
            this.btnFilterApply.UseVisualStyleBackColor = true;
            this.btnFilterApply.Click += new System.EventHandler(this.BtnFilterApply_Click);
            // 
            // txtFilterCompetition
            // 
            this.txtFilterCompetition.Location = new System.Drawing.Point(99, 36);
            this.txtFilterCompetition.Name = "txtFilterCompetition";
            this.txtFilterCompetition.Size = new System.Drawing.Size(122, 22);
            this.txtFilterCompetition.TabIndex = 2;
            // 
            // txtFilterCountry
            // 
            this.txtFilterCountry.Location = new System.Drawing.Point(99, 8);
            this.txtFilterCountry.Name = "txtFilterCountry";
            this.txtFilterCountry.Size = new System.Drawing.Size(122, 22);
            this.txtFilterCountry.TabIndex = 1;
            // 
            // btnMarketCatSampling
            // 
            this.btnMarketCatSampling.Location = new System.Drawing.Point(12, 12);
            this.btnMarketCatSampling.Name = "btnMarketCatSampling";
            this.btnMarketCatSampling.Size = new System.Drawing.Size(189, 41);
            this.btnMarketCatSampling.TabIndex = 0;
            this.btnMarketCatSampling.Text = "MarketCatalogue Sampling";
            this.btnMarketCatSampling.UseVisualStyleBackColor = true;
            this.btnMarketCatSampling.Click += new System.EventHandler(this.BtnGetMarketCatalogue_Click);
            // 
            // dgvMessages
            // 
            this.dgvMessages.AllowUserToAddRows = false;
            this.dgvMessages.AllowUserToDeleteRows = false;
            this.dgvMessages.AutoGenerateColumns = false;
            this.dgvMessages.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMessages.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.msgDateTimeDataGridViewTextBoxColumn,
            this.msgTextDataGridViewTextBoxColumn});
            this.dgvMessages.DataSource = this.bsMessages;
            this.dgvMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMessages.Location = new System.Drawing.Point(0, 0);
            this.dgvMessages.Name = "dgvMessages";
            this.dgvMessages.ReadOnly = true;
            this.dgvMessages.Size = new System.Drawing.Size(1146, 185);
            this.dgvMessages.TabIndex = 2;
            // 
            // msgDateTimeDataGridViewTextBoxColumn
            // 
            this.msgDateTimeDataGridViewTextBoxColumn.DataPropertyName = "MsgDateTime";
            this.msgDateTimeDataGridViewTextBoxColumn.HeaderText = "DateTime";
            this.msgDateTimeDataGridViewTextBoxColumn.Name = "msgDateTimeDataGridViewTextBoxColumn";
            this.msgDateTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.msgDateTimeDataGridViewTextBoxColumn.Width = 125;
            // 
            // msgTextDataGridViewTextBoxColumn
            // 
            this.msgTextDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.msgTextDataGridViewTextBoxColumn.DataPropertyName = "MsgText";
            this.msgTextDataGridViewTextBoxColumn.HeaderText = "Message";
            this.msgTextDataGridViewTextBoxColumn.Name = "msgTextDataGridViewTextBoxColumn";
            this.msgTextDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bsMessages
            // 
            this.bsMessages.DataMember = "Messages";
            this.bsMessages.DataSource = this.ds;
            this.bsMessages.Sort = "MsgId";
            // 
            // timMBook
            // 
            this.timMBook.Interval = 10000;
            this.timMBook.Tick += new System.EventHandler(this.TimMBook_Tick);
            // 
            // timMCat
            // 
            this.timMCat.Tick += new System.EventHandler(this.TimMCat_Tick);
            // 
            // FrmTotalMatched
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1146, 735);
            this.Controls.Add(this.scMain);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmTotalMatched";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Total Matched";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTotalMatched_FormClosing);
            this.Load += new System.EventHandler(this.FrmTotalMatched_Load);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.gbMinBeforeMatch.ResumeLayout(false);
            this.gbMinBeforeMatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleMarketAfterMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleMarketBeforeMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleMarketAfterMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSampleMarketBeforeMin)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.tpEvents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.tpMarkets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMarkets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMarkets)).EndInit();
            this.tpRecords.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRecords)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRecords)).EndInit();
            this.pnlRecordsHeader.ResumeLayout(false);
            this.pnlRecordsHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsMessages)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer scMain;
        private System.Windows.Forms.Button btnMarketCatSampling;
        private System.Windows.Forms.DataGridView dgvMessages;
        private System.Windows.Forms.BindingSource bsMessages;
        private DsTotalMatched ds;
        private System.Windows.Forms.DataGridView dgvEvents;
        private System.Windows.Forms.BindingSource bsEvents;
        private System.Windows.Forms.DataGridViewTextBoxColumn msgDateTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn msgTextDataGridViewTextBoxColumn;
        private System.Windows.Forms.Timer timMBook;
        private System.Windows.Forms.DataGridView dgvMarkets;
        private System.Windows.Forms.BindingSource bsMarkets;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpEvents;
        private System.Windows.Forms.TabPage tpMarkets;
        private System.Windows.Forms.GroupBox gbMinBeforeMatch;
        private System.Windows.Forms.NumericUpDown numSampleMarketAfterMax;
        private System.Windows.Forms.NumericUpDown numSampleMarketBeforeMax;
        private System.Windows.Forms.NumericUpDown numSampleMarketAfterMin;
        private System.Windows.Forms.NumericUpDown numSampleMarketBeforeMin;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnMarketBookSampling;
        private System.Windows.Forms.DataGridViewTextBoxColumn competitionNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button btnSaveData;
        private System.Windows.Forms.TabPage tpRecords;
        private System.Windows.Forms.DataGridView dgvRecords;
        private System.Windows.Forms.BindingSource bsRecords;
        private System.Windows.Forms.Panel pnlRecordsHeader;
        private System.Windows.Forms.Button btnOpenFolder;
        private System.Windows.Forms.Button btnLoadData;
        private System.Windows.Forms.DataGridViewTextBoxColumn marketIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventIdDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventName;
        private System.Windows.Forms.DataGridViewTextBoxColumn OpenDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn marketTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn beginDateTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn beginTotalMatchedDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn endDateTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn endTotalMatchedDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn InPlayTotalMatched;
        private System.Windows.Forms.Button btnMoveDataToRecords;
        private System.Windows.Forms.DataGridViewTextBoxColumn openDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn countryCodeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Competition;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventIdDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Team1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Team2;
        private System.Windows.Forms.Button btnFilterRemove;
        private System.Windows.Forms.Button btnFilterApply;
        private System.Windows.Forms.TextBox txtFilterCountry;
        private System.Windows.Forms.TextBox txtFilterTeam;
        private System.Windows.Forms.TextBox txtFilterCompetition;
        private System.Windows.Forms.DateTimePicker dtpFilterOpenDate;
        private System.Windows.Forms.Timer timMCat;
        private System.Windows.Forms.DataGridViewTextBoxColumn countryCodeDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn competitionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventNameDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn team1DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn team2DataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn marketTypeDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn openDateDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn beginDateTimeDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn beginTotalMatchedDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn endDateTimeDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn endTotalMatchedDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn inPlayTotalMatchedDataGridViewTextBoxColumn;
    }
}
