/*
 * Builds a small topmost tool window at the mouse cursor that lists a runner's metadata in a
 * two-column, auto-sized table, with a bold caption on the left and the value on the right. Rows
 * follow the order of the metadata settings, not the order of the runner's dictionary. When
 * nothing qualifies, including when the dictionary is null, the window shows one placeholder line
 * instead. Showing and closing the window keep a static count of open windows.
 */
using NortaTor.Classes;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Forms
{
    /// <summary>
    /// A runner's metadata: one labelled line per key that the user's metadata settings mark
    /// visible and the runner has a value for.
    /// </summary>
    public class FrmMetadata : Form
    {
        public FrmMetadata(string runnerName, Dictionary<string, string> metadata)
        {
            SuspendLayout();
            Text = "Metadata - " + runnerName;
            Icon = Properties.Resources.logo1;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            // This takes effect only because StartPosition is Manual, and it puts the window's
            // top-left corner at the cursor.
            Location = Cursor.Position;
            ShowInTaskbar = false;
            TopMost = true;

            var tlp = new TableLayoutPanel
            {
                Location = new Point(0, 0),
                ColumnCount = 2,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(6)
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));

            int row = 0;
            if (metadata != null)
            {
                foreach (var item in UserSettings.Metadata.Podaci)
                {
                    // Skips hidden keys, keys the runner lacks, and null or empty values, so row
                    // counts only the lines actually added.
                    if (!item.Value.Visible || !metadata.TryGetValue(item.Key, out string value) || string.IsNullOrEmpty(value))
                        continue;
                    tlp.Controls.Add(new Label { Text = item.Value.Text + ":", AutoSize = true, Font = new Font(Fonts.Arial, 9f, FontStyle.Bold) }, 0, row);
                    tlp.Controls.Add(new Label { Text = value, AutoSize = true, Font = new Font(Fonts.Arial, 9f) }, 1, row);
                    row++;
                }
            }
            if (row == 0)
                tlp.Controls.Add(new Label { Text = "No metadata for this runner.", AutoSize = true }, 0, 0);

            Controls.Add(tlp);
            // Read after every label is added, so the window fits the finished table.
            ClientSize = tlp.PreferredSize;
            ResumeLayout();

            Load += (s, e) => BrojFormi++;
            FormClosed += (s, e) => BrojFormi--;
        }

        /// <summary>
        /// Number of open metadata windows.
        /// </summary>
        public static int BrojFormi { get; private set; }
    }
}
