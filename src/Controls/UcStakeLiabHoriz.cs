/*
 * Holds a StakeLiability value on a button, flips it through Inverted on each click, shows the
 * value's text upper-cased as the caption and raises StakeLiabValueChanged after each change. The
 * constructor builds the layout first, then AdjustControl replaces its font and image.
 */
using NortaTor.Classes;
using NortaTor.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    public class UcStakeLiabHoriz : System.Windows.Forms.Button, IUcStakeLiab, IAdjustableCtrlSize
    {
        private StakeLiability slValue;
        private IContainer components;

        public UcStakeLiabHoriz()
        {
            InitializeComponent();
            AdjustControl(UserSettings.SmallCtrls);
        }

        public StakeLiability Value
        {
            get { return slValue; }
            set
            {
                // Assigning the current value again does nothing, so the caption stays and no
                // event fires.
                if (value != slValue)
                {
                    slValue = value;
                    base.Text = value.ToString().ToUpper();
                    StakeLiabValueChanged?.Invoke(this, EventArgs.Empty); 
                }
            }
        }

        public event EventHandler StakeLiabValueChanged;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Base click handlers run before the flip, so they still see the old value.
            Value = Value.Inverted();
        }

        public override string Text
        {
            get { return base.Text; }
            // Sets are ignored, so only the Value setter, writing base.Text, changes the caption.
            set { }
        }

        public void AdjustControl(bool smallCtrl)
        {
            Font = Fonts.FntArialNarrowM;
            // Chooses the smaller image when smallCtrl is true.
            Image = smallCtrl ? Resources.sl_refresh_small : Resources.sl_refresh;
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Font = new Font("Arial Narrow", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Image = Properties.Resources.sl_refresh;
            Margin = new Padding(0);
            Text = "STAKE";
            TextImageRelation = TextImageRelation.ImageBeforeText;
            ResumeLayout(false);
        }
    }
}
