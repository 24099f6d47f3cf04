/*
 * Counts down whole seconds on a label and, at zero, hides itself and raises CountingEnded with
 * the cancel checkbox state. Start trims SecondsToCount and assigns it to SecondsInCounting, whose
 * setter drives the timer, visibility and label; each one-second tick decrements that property.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NortaTor.Classes;

namespace NortaTor.Controls
{
    [DefaultEvent("CountingEnded")]
    public partial class UcCountDowner : UserControl
    {
        public UcCountDowner()
        {
            // Stays hidden until the SecondsInCounting setter shows it.
            this.Hide();

            InitializeComponent();

            ttCancelCheckbox.SetToolTip(this.chkCancel, "Cancel the bet as soon as possible.");

            lblCountDown.Text = "";

            this.BackColor = SystemColors.Control;

            AdjustControl(Utils.SmallCtrls);
        }

        void AdjustControl(bool smalls)
        {
            chkCancel.Location = smalls ? new Point(11, 0) : new Point(6, 2);

            chkCancel.Font = Fonts.Bolded(Fonts.FntSansSerifS);
            lblCountDown.Font = Fonts.Bolded(Fonts.FntSansSerifXL);
        }

        const int COUNTING_END_VALUE = 0;

        int secondsInCounting;
        int SecondsInCounting
        {
            get
            {
                return secondsInCounting;
            }
            set
            {
                secondsInCounting = value;

                // Only Start assigns this value, since ticks only lower it, so this branch starts
                // the count.
                if (value == SecondsToCount)
                {
                    timer.Start();
                    this.Show();
                }

                // If Start passes 0, both branches run in one assignment and CountingEnded fires
                // with no tick.
                if (value == COUNTING_END_VALUE)
                {
                    lblCountDown.Text = "";

                    timer.Stop();
                    this.Hide();

                    CountingEnded?.Invoke(chkCancel.Checked);
                }
                else
                    lblCountDown.Text = value.ToString();
            }
        }

        public int SecondsToCount { get; set; }

        public bool Counting { get { return timer.Enabled; } }

        public void Start(int secondsPassed)
        {
            // Example: 5 to count with 2 passed gives 3, shown as 3, 2, 1 before the event; the
            // reduced value stays for later calls.
            SecondsToCount -= secondsPassed;
            if (SecondsToCount < COUNTING_END_VALUE)
                SecondsToCount = COUNTING_END_VALUE;
            SecondsInCounting = SecondsToCount;
        }

        void Timer_Tick(object sender, System.EventArgs e)
        {
            SecondsInCounting--;
        }

        public void SetCancelChecked(bool val)
        {
            chkCancel.Checked = val;
        }

        public event CountingEndedEventHandler CountingEnded;

        void ChkCancel_CheckedChanged(object sender, System.EventArgs e)
        {
            // The bet control is expected three parents up; otherwise the cast yields null and
            // nothing is called.
            UcUnmatchedBet ucUnmatchedBet = this.Parent.Parent.Parent as UcUnmatchedBet;

            ucUnmatchedBet?.CancelBetASAP(chkCancel.Checked);
        }
    }
}
