/*
 * A scrolling, fill-docked panel holds one UcDutchRunner per runner, matched by runner id.
 * AddRunnersInit rebuilds that set from checked ids found in the main form's market catalogue,
 * then passes the panel to UcGridRunnerShowAll. AddRunner and RemoveRunner change single entries,
 * and the list properties read the current child controls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;
using NortaTor.Classes.TO;
using NortaTor.F.RunSel;
using NortaTor.Forms;

namespace NortaTor.F.DutchBook
{
    public class UcDutchPanel : Panel
    {
        private System.ComponentModel.IContainer components;

        public UcDutchPanel()
        {
            InitializeComponent();
        }

        public void AddRunner(MarketCatalogue mcat, RunnerDescription runDesc)
        {
            var ucDutchRunner = FindRunner(runDesc.RunId);
            // An id that is already present is left alone, so adding it again creates no
            // duplicate.
            if (ucDutchRunner==null)
            {
                Controls.Add(ucDutchRunner =new UcDutchRunner(mcat, runDesc));
                // Selection changes reach the header only if a header instance exists when the
                // event fires.
                ucDutchRunner.SelectedChanged += (s, e) => UcDutchHeader.Instance?.UcDutchRunner_SelectedChanged(s, e);
                ucDutchRunner.BringToFront();
            }
        }

        public void RemoveRunner(RunnerId runId)
        {
            var ucDutchRunner = FindRunner(runId);
            if (ucDutchRunner!=null)
                Controls.Remove(ucDutchRunner);
        }

        public void AddRunnersInit(CheckedRunnerId[] selecteds)
        {
            try
            {
                SuspendLayout();

                // The loop runs backwards because disposing a child removes it from Controls,
                // which would shift the indices still to be visited.
                for (var i = this.Controls.Count - 1; i >= 0; i--)
                    if (this.Controls[i] as UcDutchRunner != null)
                        this.Controls[i].Dispose();

                var mcat = FrmMain.Instance.MainMCat;
                foreach (var runId in selecteds)
                {
                    var runDesc = mcat.Runners.FirstOrDefault(it => it.RunId.Equals(runId));
                    // Ids missing from the catalogue are skipped.
                    if (runDesc != null)
                        AddRunner(mcat, runDesc);
                }

                UcGridRunnerShowAll.CreateUcShowAllIN(mcat, selecteds, this);
                UcGridRunnerShowAll.PushDownIN(this);
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, and layout still resumes in finally.
                Logger.AddToLog(e, LoggerMsgType.AppMsg);
            }
            finally
            {
                ResumeLayout();
            }
        }


        public UcDutchRunner FindRunner(RunnerId runId)
        {
            return AllUcDutchRunners.Find(it=>it.RunnerDesc.RunId.Equals(runId));
        }
        /// <summary>
        /// Each read builds a new list by scanning Controls again.
        /// </summary>
        public List<UcDutchRunner> AllUcDutchRunners => this.Controls.OfType<UcDutchRunner>().ToList();
        public List<UcDutchRunner> AllUcDutchSelectedRunners => this.Controls.OfType<UcDutchRunner>().Where(it=>it.Selected).ToList();
        public List<UcDutchRunner> AllUcDutchSelectedNotEmptyRunners => this.Controls.OfType<UcDutchRunner>().Where(it => it.Selected && !it.IsEmptyProfitText).ToList();

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScroll = true;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Dock = DockStyle.Fill;
            this.ResumeLayout(false);
        }
    }
}
