/*
 * Builds the login view in code with fixed positions: a running y places each row and then moves
 * down, so the constructor's order is the order on screen. The caller sets and reads the fields
 * through the wrapper properties and listens to LogIn, which the button or Enter raises; the panel
 * itself checks none of the input.
 */
using NortaTor.Classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NortaTor.Controls
{
    /// <summary>
    /// Login view: subscription email, exchange user name and password, endpoint, login method
    /// (built-in or the exchange's login page), remember-user and practice mode. The log-in button
    /// and Enter raise LogIn; FrmMain does the login.
    /// </summary>
    public class UcPanelLogin : UserControl
    {
        private readonly TextBox txtEmail;
        private readonly TextBox txtUserName;
        private readonly TextBox txtPassword;
        private readonly ComboBox cmbEndpoint;
        private readonly RadioButton rbLogInBuiltIn;
        private readonly RadioButton rbLogInBrowser;
        private readonly CheckBox chkRememberUser;
        private readonly CheckBox chkPracticeMode;
        private readonly Button btnLogIn;

        /// <summary>
        /// Top of the next row; it starts 24 px down, the same margin as on the left.
        /// </summary>
        private int y = 24;

        public UcPanelLogin()
        {
            SuspendLayout();

            var lblCaption = new Label
            {
                Text = "NortaTor",
                Font = new Font("Arial", 18f, FontStyle.Bold),
                ForeColor = Color.White,
                TextAlign = ContentAlignment.MiddleCenter,
                Location = new Point(24, y),
                Size = new Size(359, 36)
            };
            Controls.Add(lblCaption);
            y += 56;

            txtEmail = new TextBox();
            // Traced: after the caption y is 24 + 56 = 80, so the email caption sits at 80, its
            // box at 100, and y moves to 132; the endpoint row follows at 132 and 152.
            DodajRed("Email (subscription)", txtEmail);

            cmbEndpoint = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            cmbEndpoint.Items.AddRange(ApiEndpoint.AvailableEndpoints.ToArray());
            // Needs at least one available endpoint, because selecting index 0 of an empty list
            // throws.
            cmbEndpoint.SelectedIndex = 0;
            DodajRed("Exchange", cmbEndpoint);

            rbLogInBuiltIn = new RadioButton { Text = "Log in here", ForeColor = Color.White, Location = new Point(24, y), Size = new Size(170, 24) };
            // Both buttons are children of this panel, so clicking one clears the other; the
            // exchange's login page is the default.
            rbLogInBrowser = new RadioButton { Text = "Exchange login page", ForeColor = Color.White, Location = new Point(200, y), Size = new Size(183, 24), Checked = true };
            Controls.Add(rbLogInBuiltIn);
            Controls.Add(rbLogInBrowser);
            y += 36;

            txtUserName = new TextBox();
            DodajRed("User name", txtUserName);

            txtPassword = new TextBox { UseSystemPasswordChar = true };
            DodajRed("Password", txtPassword);

            chkRememberUser = new CheckBox { Text = "Remember user name", ForeColor = Color.White, Location = new Point(24, y), Size = new Size(359, 24) };
            Controls.Add(chkRememberUser);
            y += 28;

            chkPracticeMode = new CheckBox { Text = "Practice mode", ForeColor = Color.White, Location = new Point(24, y), Size = new Size(359, 24) };
            Controls.Add(chkPracticeMode);
            // Practice mode sits at 352, and the 40 px step leaves a gap above the button, which
            // lands at 392 and ends at 428, inside the 512 px height.
            y += 40;

            btnLogIn = new Button
            {
                Text = "Log in",
                BackColor = Color.White,
                ForeColor = Color.Black,
                Font = new Font("Arial", 11f, FontStyle.Bold),
                Location = new Point(24, y),
                Size = new Size(359, 36)
            };
            btnLogIn.Click += (s, e) => OnLogIn();
            Controls.Add(btnLogIn);

            BackColor = Color.FromArgb(101, 125, 153);
            // 24 + 359 + 24 = 407, so the rows keep the same margin on both sides.
            Size = new Size(407, 512);
            ResumeLayout(false);
        }

        /// <summary>
        /// A caption above a control, both across the panel.
        /// </summary>
        private void DodajRed(string caption, Control ctrl)
        {
            // The caption is 20 px high with the control right under it at y + 20; the 52 px step
            // leaves room for the control's height and a gap before the next row.
            Controls.Add(new Label { Text = caption, ForeColor = Color.White, Location = new Point(24, y), Size = new Size(359, 20) });
            ctrl.Location = new Point(24, y + 20);
            ctrl.Width = 359;
            Controls.Add(ctrl);
            y += 52;
        }

        /// <summary>
        /// Raised by the log-in button and by Enter anywhere on the panel.
        /// </summary>
        public event EventHandler LogIn;

        private void OnLogIn()
        {
            LogIn?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Keys reach the panel here from the focused child, so Enter in any field raises LogIn;
        /// returning true marks the key handled so it goes no further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                OnLogIn();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The two login methods exclude each other: setting one sets the other to the opposite.
        /// </summary>
        public bool ChkLogInBrowserChecked
        {
            get => rbLogInBrowser.Checked;
            // Setting a radio button to false does not check its sibling, so both are set and
            // false still leaves one method chosen.
            set
            {
                rbLogInBrowser.Checked = value;
                rbLogInBuiltIn.Checked = !value;
            }
        }

        public bool ChkLogInBuiltInChecked
        {
            get => rbLogInBuiltIn.Checked;
            set
            {
                rbLogInBuiltIn.Checked = value;
                rbLogInBrowser.Checked = !value;
            }
        }

        public bool ChkPracticeMode
        {
            get => chkPracticeMode.Checked;
            set => chkPracticeMode.Checked = value;
        }

        public bool ChkRememberUserChecked
        {
            get => chkRememberUser.Checked;
            set => chkRememberUser.Checked = value;
        }

        public string TxtEmailText
        {
            get => txtEmail.Text;
            set => txtEmail.Text = value;
        }

        public string TxtUserNameText
        {
            get => txtUserName.Text;
            set => txtUserName.Text = value;
        }

        /// <summary>
        /// Kept out of the property grid and out of designer-generated code, so the designer never
        /// stores a password.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Password => txtPassword.Text;

        /// <summary>
        /// The chosen endpoint (one of ApiEndpoint.AvailableEndpoints).
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ApiEndpoint ApiEndpoint
        {
            // Null when nothing is selected.
            get => cmbEndpoint.SelectedItem as ApiEndpoint;
            set => cmbEndpoint.SelectedItem = value;
        }
    }
}
