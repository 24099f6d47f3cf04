/*
 * A strip of five icon labels that chooses how a market is displayed, where each label's Tag holds
 * its PrikazMarketa value. The selection is not stored separately: the selected label is whichever
 * one has a BackColor equal to selectedBackColor, and SelectedLabel, AdjustControl and SetIcon all
 * read it that way. Setting PrikazMarketa, either directly or by clicking a label, highlights the
 * matching label, hides the strip for None and raises Promena on a change. Icons come from a
 * static cache shared by all instances, keyed by display type, the UserSettings.SmallCtrls size
 * and selection state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NortaTor.Classes;

namespace NortaTor.Controls
{
    public partial class UcPrikazMarketaIzbor : UserControl, IAdjustableCtrlSize
    {
        public UcPrikazMarketaIzbor()
        {
            InitializeComponent();

            lblGrid.Tag = PrikazMarketa.Grid;
            lblLadderVert.Tag = PrikazMarketa.LadderVert;
            lblLadderHoriz.Tag = PrikazMarketa.LadderHoriz;
            lblDutching.Tag = PrikazMarketa.Dutching;
            lblBookmaking.Tag = PrikazMarketa.Bookmaking;
            // This must come before the SetIcon calls below, because an unselected label copies
            // its parent's background.
            this.BackColor = Utils.BackgroundColorDark;

            // The cache is static, so only the first instance fills it, and InitIcons uses Add,
            // which would throw on a second fill.
            if (icons.Count == 0)
                InitIcons();

            // All labels start unselected, and PrikazMarketa begins at None, so no label is
            // highlighted until the property is set.
            SetIcon(lblLadderVert, false);
            SetIcon(lblGrid, false);
            SetIcon(lblLadderHoriz, false);
            SetIcon(lblDutching, false);
            SetIcon(lblBookmaking, false);

            tt.SetToolTip(lblGrid, "Grid");
            tt.SetToolTip(lblLadderVert, "Vertical Ladder");
            tt.SetToolTip(lblLadderHoriz, "Horizontal Ladder");
            tt.SetToolTip(lblDutching, "Dutching");
            tt.SetToolTip(lblBookmaking, "Bookmaking");
        }

        public void AdjustControl(bool smalls)
        {
            // Redraws every label at the current size and keeps the selection by testing each
            // label's current BackColor. The size comes from UserSettings.SmallCtrls inside
            // SetIcon, not from the smalls argument.
            AllLabels.ForEach(it => SetIcon(it, it.BackColor == selectedBackColor));
        }

        /// <summary>
        /// Holds twenty bitmaps: five display types, each at big and small size, each unselected
        /// and selected.
        /// </summary>
        private static readonly Dictionary<IconKey, Bitmap> icons = new Dictionary<IconKey, Bitmap>();
        /// <summary>
        /// As a struct, IconKey gets field-by-field equality and hashing from ValueType, so a
        /// freshly built key finds the entry added by InitIcons.
        /// </summary>
        private struct IconKey
        {
            public IconKey(PrikazMarketa prikaz, bool isSmall, bool isSelected)
            {
                Prikaz = prikaz;
                IsSmall = isSmall;
                IsSelected = isSelected;
            }

            public PrikazMarketa Prikaz { get; set; }
            public bool IsSmall { get; set; }
            public bool IsSelected { get; set; }

            public override string ToString()
            {
                return $"{Prikaz}, small: {IsSmall}, sel: {IsSelected}";
            }
        }

        private static readonly Color selectedBackColor = Utils.BackgroundColorLight;

        private static void InitIcons()
        {
            // vertical layout
            icons.Add(new IconKey(PrikazMarketa.LadderVert, false, false), Properties.Resources.md_ladderv_big);
            icons.Add(new IconKey(PrikazMarketa.LadderVert, false, true), Properties.Resources.md_ladderv_big_sel);
            icons.Add(new IconKey(PrikazMarketa.LadderVert, true, false), Properties.Resources.md_ladderv_small);
            icons.Add(new IconKey(PrikazMarketa.LadderVert, true, true), Properties.Resources.md_ladderv_small_sel);

            // grid layout
            icons.Add(new IconKey(PrikazMarketa.Grid, false, false), Properties.Resources.md_grid_big);
            icons.Add(new IconKey(PrikazMarketa.Grid, false, true), Properties.Resources.md_grid_big_sel);
            icons.Add(new IconKey(PrikazMarketa.Grid, true, false), Properties.Resources.md_grid_small);
            icons.Add(new IconKey(PrikazMarketa.Grid, true, true), Properties.Resources.md_grid_small_sel);

            // horizontal layout
            icons.Add(new IconKey(PrikazMarketa.LadderHoriz, false, false), Properties.Resources.md_ladderh_big);
            icons.Add(new IconKey(PrikazMarketa.LadderHoriz, false, true), Properties.Resources.md_ladderh_big_sel);
            icons.Add(new IconKey(PrikazMarketa.LadderHoriz, true, false), Properties.Resources.md_ladderh_small);
            icons.Add(new IconKey(PrikazMarketa.LadderHoriz, true, true), Properties.Resources.md_ladderh_small_sel);

            // dutching layout
            icons.Add(new IconKey(PrikazMarketa.Dutching, false, false), Properties.Resources.md_dutch_big);
            // Dutching and Bookmaking use the same image whether selected or not, so only the
            // label background shows their selection.
            icons.Add(new IconKey(PrikazMarketa.Dutching, false, true), Properties.Resources.md_dutch_big);
            icons.Add(new IconKey(PrikazMarketa.Dutching, true, false), Properties.Resources.md_dutch_small);
            icons.Add(new IconKey(PrikazMarketa.Dutching, true, true), Properties.Resources.md_dutch_small);

            // bookmaking layout
            icons.Add(new IconKey(PrikazMarketa.Bookmaking, false, false), Properties.Resources.md_bookm_big);
            icons.Add(new IconKey(PrikazMarketa.Bookmaking, false, true), Properties.Resources.md_bookm_big);
            icons.Add(new IconKey(PrikazMarketa.Bookmaking, true, false), Properties.Resources.md_bookm_small);
            icons.Add(new IconKey(PrikazMarketa.Bookmaking, true, true), Properties.Resources.md_bookm_small);
        }

        private static void SetIcon(Label lbl, bool isSelected)
        {
            try
            {
                // The background is set first, and the icon's selected flag is read back from it,
                // so the image matches the color. Any exception, such as a Tag with no cache
                // entry, is swallowed.
                lbl.BackColor = isSelected ? selectedBackColor : lbl.Parent.BackColor;
                lbl.Image = icons[new IconKey((PrikazMarketa)lbl.Tag, UserSettings.SmallCtrls, lbl.BackColor == selectedBackColor)];
            }
            catch { }
        }

        private PrikazMarketa prikazMarketa = PrikazMarketa.None;
        public PrikazMarketa PrikazMarketa
        {
            get { return prikazMarketa; }
            set
            {
                var oldProikaz = prikazMarketa;
                prikazMarketa = value;
                // Visibility is updated on every set, even when the value is unchanged.
                this.Visible = (prikazMarketa != PrikazMarketa.None);
                if (prikazMarketa != oldProikaz)
                {
                    // Each display value sits on one label, so this matches at most one label. For
                    // None nothing matches, and the earlier highlight is left as it is.
                    foreach (var lbl in AllLabels.Where(it => (PrikazMarketa)it.Tag == prikazMarketa))
                    {
                        SelectedLabel = lbl;
                    }
                    // Raised only on an actual change and after the highlight is updated. For
                    // example, going from Grid to LadderVert fires once, and setting LadderVert
                    // again fires nothing.
                    Promena?.Invoke(this, prikazMarketa);
                }
            }
        }

        /// <summary>
        /// Built fresh on each access from the Label children in Controls.
        /// </summary>
        private List<Label> AllLabels => Controls.OfType<Label>().ToList();

        public event EventHandler<PrikazMarketa> Promena;

        private void Lbl_Click(object sender, EventArgs e)
        {
            var clickedLbl = sender as Label;
            // Clicking the label that is already highlighted does nothing, so Promena is not
            // raised.
            if (clickedLbl == SelectedLabel)
                return;

            PrikazMarketa = (PrikazMarketa)clickedLbl.Tag;
        }

        private Label SelectedLabel
        {
            // Null when no label carries the selected background.
            get { return AllLabels.FirstOrDefault(it => it.BackColor == selectedBackColor); }
            set
            {
                // Clears every label first, so at most one label stays highlighted.
                AllLabels.ForEach(it => SetIcon(it, false));
                SetIcon(value, true);
            }
        }
    }
}
