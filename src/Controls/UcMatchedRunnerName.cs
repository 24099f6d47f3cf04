using NortaTor.Classes;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    /// <summary>
    /// Runner header row above a runner's bets in the grouped matched displays.
    /// </summary>
    public class UcMatchedRunnerName : Label
    {
        public UcMatchedRunnerName(string runnerName)
        {
            AutoSize = false;
            Dock = DockStyle.Top;
            Margin = new Padding(0);
            Height = Utils.SmallCtrls ? 14 : 17;
            TextAlign = ContentAlignment.MiddleCenter;
            Font = Fonts.Bolded(Fonts.FntSansSerifS);
            ForeColor = Color.White;
            BackColor = Color.RoyalBlue;
            Text = runnerName;
        }

        /// <summary>
        /// The matched-bets manager compares rows by hash code, so a header hashes by its name.
        /// </summary>
        public override int GetHashCode()
        {
            return (Text ?? "").GetHashCode();
        }
    }
}
