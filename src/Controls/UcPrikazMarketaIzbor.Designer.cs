namespace NortaTor.Controls
{
    partial class UcPrikazMarketaIzbor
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
            this.lblDutching = new System.Windows.Forms.Label();
            this.lblBookmaking = new System.Windows.Forms.Label();
            this.tt = new System.Windows.Forms.ToolTip(this.components);
            this.lblLadderHoriz = new System.Windows.Forms.Label();
            this.lblGrid = new System.Windows.Forms.Label();
            this.lblLadderVert = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblDutching
            // 
            this.lblDutching.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblDutching.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblDutching.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblDutching.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.lblDutching.ForeColor = System.Drawing.Color.White;
            this.lblDutching.Image = global::NortaTor.Properties.Resources.market_display_dutch;
            this.lblDutching.Location = new System.Drawing.Point(90, 0);
            this.lblDutching.Margin = new System.Windows.Forms.Padding(0);
            this.lblDutching.Name = "lblDutching";
            this.lblDutching.Size = new System.Drawing.Size(30, 21);
            this.lblDutching.TabIndex = 3;
            this.lblDutching.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDutching.Click += new System.EventHandler(this.Lbl_Click);
            // 
            // lblBookmaking
            // 
            this.lblBookmaking.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblBookmaking.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblBookmaking.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.lblBookmaking.ForeColor = System.Drawing.Color.White;
            this.lblBookmaking.Image = global::NortaTor.Properties.Resources.market_display_book;
            this.lblBookmaking.Location = new System.Drawing.Point(120, 0);
            this.lblBookmaking.Margin = new System.Windows.Forms.Padding(0);
            this.lblBookmaking.Name = "lblBookmaking";
            this.lblBookmaking.Size = new System.Drawing.Size(30, 21);
            this.lblBookmaking.TabIndex = 4;
            this.lblBookmaking.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblBookmaking.Click += new System.EventHandler(this.Lbl_Click);
            // 
            // tt
            // 
            this.tt.ToolTipTitle = "Market Display Type";
            // 
            // lblLadderHoriz
            // 
            this.lblLadderHoriz.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLadderHoriz.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLadderHoriz.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.lblLadderHoriz.ForeColor = System.Drawing.Color.White;
            this.lblLadderHoriz.Image = global::NortaTor.Properties.Resources.market_display_lad_h;
            this.lblLadderHoriz.Location = new System.Drawing.Point(60, 0);
            this.lblLadderHoriz.Margin = new System.Windows.Forms.Padding(0);
            this.lblLadderHoriz.Name = "lblLadderHoriz";
            this.lblLadderHoriz.Size = new System.Drawing.Size(30, 21);
            this.lblLadderHoriz.TabIndex = 7;
            this.lblLadderHoriz.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLadderHoriz.Click += new System.EventHandler(this.Lbl_Click);
            // 
            // lblGrid
            // 
            this.lblGrid.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblGrid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.lblGrid.ForeColor = System.Drawing.Color.White;
            this.lblGrid.Location = new System.Drawing.Point(30, 0);
            this.lblGrid.Margin = new System.Windows.Forms.Padding(0);
            this.lblGrid.Name = "lblGrid";
            this.lblGrid.Size = new System.Drawing.Size(30, 21);
            this.lblGrid.TabIndex = 5;
            this.lblGrid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblGrid.Click += new System.EventHandler(this.Lbl_Click);
            // 
            // lblLadderVert
            // 
            this.lblLadderVert.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblLadderVert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLadderVert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.lblLadderVert.ForeColor = System.Drawing.Color.White;
            this.lblLadderVert.Location = new System.Drawing.Point(0, 0);
            this.lblLadderVert.Margin = new System.Windows.Forms.Padding(0);
            this.lblLadderVert.Name = "lblLadderVert";
            this.lblLadderVert.Size = new System.Drawing.Size(30, 21);
            this.lblLadderVert.TabIndex = 6;
            this.lblLadderVert.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLadderVert.Click += new System.EventHandler(this.Lbl_Click);
            // 
            // UcPrikazMarketaIzbor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.Controls.Add(this.lblBookmaking);
            this.Controls.Add(this.lblDutching);
            this.Controls.Add(this.lblLadderHoriz);
            this.Controls.Add(this.lblGrid);
            this.Controls.Add(this.lblLadderVert);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.SteelBlue;
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "UcPrikazMarketaIzbor";
            this.Size = new System.Drawing.Size(186, 21);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblDutching;
        private System.Windows.Forms.Label lblBookmaking;
        private System.Windows.Forms.Label lblGrid;
        private System.Windows.Forms.Label lblLadderVert;
        private System.Windows.Forms.Label lblLadderHoriz;
        private System.Windows.Forms.ToolTip tt;
    }
}
