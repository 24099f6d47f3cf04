namespace NortaTor.Controls
{
    partial class UcPanelWelcome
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
            this.wb = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // wb
            // 
            this.wb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wb.Location = new System.Drawing.Point(0, 0);
            this.wb.Margin = new System.Windows.Forms.Padding(0);
            this.wb.MinimumSize = new System.Drawing.Size(20, 20);
            this.wb.Name = "wb";
            this.wb.ScriptErrorsSuppressed = true;
            this.wb.Size = new System.Drawing.Size(500, 500);
            this.wb.TabIndex = 0;
            this.wb.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.Wb_DocumentCompleted);
            this.wb.NewWindow += new System.ComponentModel.CancelEventHandler(this.Wb_NewWindow);
            this.wb.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Wb_PreviewKeyDown);
            // 
            // UcPanelWelcome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.wb);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(10);
            this.Name = "UcPanelWelcome";
            this.Size = new System.Drawing.Size(500, 500);
            this.Load += new System.EventHandler(this.UcPanelWelcome_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.WebBrowser wb;
    }
}
