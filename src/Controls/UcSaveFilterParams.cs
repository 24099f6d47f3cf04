/*
 * Collects a name for the current market filter. ShowPanel fills in the summary and the name box
 * and shows the panel. Save checks the trimmed name and raises CreateNamedSearch, whose handler
 * reads MarketSearchName. Cancel and Escape hide the panel; Save leaves it shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NortaTor.Classes;

namespace NortaTor.Controls
{
    /// <summary>
    /// Panel to save the current market filter under a name: the filter summary, a name box and
    /// Save/Cancel. Save raises CreateNamedSearch. Starts hidden.
    /// </summary>
    public class UcSaveFilterParams : UserControl
    {
        private readonly Label lblHeader = new Label();
        private readonly Label lblName = new Label();
        private readonly TextBox txtName = new TextBox();
        private readonly Button btnSave = new Button();
        private readonly Button btnCancel = new Button();
        private readonly FlowLayoutPanel pnlButtons = new FlowLayoutPanel();

        public UcSaveFilterParams()
        {
            lblHeader.Dock = DockStyle.Fill;
            lblHeader.AutoEllipsis = true;
            lblName.Dock = DockStyle.Top;
            lblName.Height = 20;
            lblName.Text = "Save filter as:";
            txtName.Dock = DockStyle.Top;
            txtName.KeyDown += TxtName_KeyDown;
            btnSave.Text = "Save";
            btnSave.AutoSize = true;
            btnSave.Click += BtnSave_Click;
            btnCancel.Text = "Cancel";
            btnCancel.AutoSize = true;
            btnCancel.Click += (s, e) => HidePanel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.FlowDirection = FlowDirection.RightToLeft;
            pnlButtons.AutoSize = true;
            // The flow runs right to left, so Cancel, added first, sits at the right edge with
            // Save to its left.
            pnlButtons.Controls.Add(btnCancel);
            pnlButtons.Controls.Add(btnSave);
            // Docking runs from the last added control to the first: the buttons take the bottom,
            // then lblName the top, then txtName the row under it, and the header fills what is
            // left.
            Controls.Add(lblHeader);
            Controls.Add(txtName);
            Controls.Add(lblName);
            Controls.Add(pnlButtons);
            Visible = false;
        }

        public event EventHandler CreateNamedSearch;

        /// <summary>
        /// The name is trimmed, so a name of only spaces counts as empty and Save refuses it.
        /// </summary>
        public string MarketSearchName => txtName.Text.Trim();

        /// <summary>
        /// Shows the panel with the filter summary; the name box starts with it, selected.
        /// </summary>
        public void ShowPanel(string header)
        {
            lblHeader.Text = header;
            txtName.Text = header;
            Visible = true;
            txtName.SelectAll();
            // Focus comes after Visible is set, because a hidden text box cannot take focus; the
            // selected summary is replaced by the first key typed.
            txtName.Focus();
        }

        public void HidePanel()
        {
            Visible = false;
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (MarketSearchName.Length == 0)
            {
                Utils.ShowMbox("Enter a name for the filter.", "Save filter");
                return;
            }
            CreateNamedSearch?.Invoke(this, EventArgs.Empty);
        }

        private void TxtName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Stops the Enter from going on to the text box as a key press.
                e.SuppressKeyPress = true;
                BtnSave_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Escape)
                HidePanel();
        }
    }
}
