using System.Drawing;
using System.Windows.Forms;
using NortaTor.Classes;

namespace NortaTor.Controls
{
    /// <summary>
    /// Header above the grid rows: the total matched on the left and the back and lay book
    /// percentages over the back and lay price columns.
    /// </summary>
    public class UcGridHeader : UserControl, IAdjustableCtrlSize
    {
        private readonly Label lblMatched = new Label();
        private readonly Panel pnlBooks = new Panel();
        private readonly Label lblBackBook = new Label();
        private readonly Label lblLayBook = new Label();

        public UcGridHeader()
        {
            lblMatched.Dock = DockStyle.Fill;
            lblMatched.TextAlign = ContentAlignment.MiddleLeft;
            lblBackBook.Dock = DockStyle.Left;
            lblBackBook.TextAlign = ContentAlignment.MiddleRight;
            lblLayBook.Dock = DockStyle.Fill;
            lblLayBook.TextAlign = ContentAlignment.MiddleLeft;
            pnlBooks.Dock = DockStyle.Right;
            pnlBooks.Controls.Add(lblLayBook);
            pnlBooks.Controls.Add(lblBackBook);
            Controls.Add(lblMatched);
            Controls.Add(pnlBooks);
            Dock = DockStyle.Top;
            BackColor = Color.Gainsboro;
        }

        public void AdjustControl(bool smallCtrls)
        {
            Height = smallCtrls ? 18 : 22;
            // The book labels sit over the back and lay halves of the rows' price buttons.
            pnlBooks.Width = UcBetButton.DesiredWidth * UserSettings.GridAvailablePricesCount * 2 + 2;
            lblBackBook.Width = pnlBooks.Width / 2;
            lblMatched.Font = lblBackBook.Font = lblLayBook.Font = Fonts.Bolded(Fonts.FntSansSerifS);
        }

        public void SetData(string marketId, double backBook, double layBook, double totalMatched)
        {
            lblMatched.Text = "  Matched: " + totalMatched.ToStringBigC();
            lblBackBook.Text = backBook.ToString("0.0") + "%  ";
            lblLayBook.Text = "  " + layBook.ToString("0.0") + "%";
        }
    }
}
