/*
 * Makes a toggle button into a one-click-bet switch whose on/off state is shared by every
 * instance. A static flag holds that state, and a static event tells the other instances to copy
 * it. A click flips the button, stores the new state and raises the event. It then opens the
 * one-click-bet form at the button's lower-left corner, or closes the form when the button is
 * released.
 */
using NortaTor.Classes;
using NortaTor.Forms;
using System;
using System.ComponentModel;
using System.Drawing;

namespace NortaTor.Controls
{
    public class UcOneClickBetButton : UcToggleButton, IAdjustableCtrlSize
    {
        private IContainer components;

        public UcOneClickBetButton()
        {
            InitializeComponent();
            // The event is static, so this subscription keeps the instance reachable until Dispose
            // removes it.
            OcbChanged += new EventHandler(Uc_OcbChanged);
            Init();
        }

        public void Init()
        {
            // A new instance adopts whatever state the other instances currently share.
            Pressed = ocbOn;
        }

        static bool ocbOn;

        private void Uc_OcbChanged(object sender, EventArgs e)
        {
            if (this != sender)
            {
                // Setting Pressed does not go through OnClick, so syncing raises no further
                // events.
                Pressed = ocbOn;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ocbOn = Pressed;
            OcbChanged?.Invoke(this, EventArgs.Empty);

            //ovde obraditi event za zatvaranje/otvaranje forme za na jedan klik bet
            if (!IsDisposed && Pressed)
                FrmOneClickBet.OpenForm(PointToScreen(new Point(0, Height)));
            else
                FrmOneClickBet.CloseForm();
        }

        private static event EventHandler OcbChanged;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            OcbChanged -= new EventHandler(Uc_OcbChanged);
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UcOneClickBetButton
            // 
            this.AutoSize = true;
            this.Text = "One Click Bet";
            this.TextPressed = "One Click Bet";
            this.TextReleased = "One Click Bet";
            this.ResumeLayout(false);

        }
        #endregion


        public void AdjustControl(bool smalls)
        {
            Font = Fonts.FntArialM;
        }
    }
}
