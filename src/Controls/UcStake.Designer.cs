using NortaTor.Classes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace NortaTor.Controls
{

    public class UcStake :  TextBoxSelect
    {
        private double value = 0;
        public UcStake()
        {
            IzvorStakeVrednosti = StakeValueSource.Regular;
            this.KeyDown += new KeyEventHandler(ucStake_KeyDown);
            this.Leave += new EventHandler(ucStake_Leave);
            this.TextChanged += new EventHandler(ucStake_TextChanged);
        }
        public double Value
        {
            get { return value; }
            set
            {
                if (this.value != value && this.Text != "-")
                {
                    this.value = value;
                    this.Text = value.ToString();
                    ObojiBroj();
                }
            }
        }

        private void ObojiBroj()
        {
            if (this.IzvorStakeVrednosti == StakeValueSource.Profit)
            {
                if (value > 0)
                    this.ForeColor = Color.Green;
                else if (value < 0)
                    this.ForeColor = Color.Red;
                else
                    this.ForeColor = Color.Black;
            }
        }

        private double ValueKorisnicki
        {
            set
            {
                this.value = value;
                ObojiBroj();
                string x = Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
                if (!(this.Text.EndsWith(x) || this.Text.EndsWith("0")))
                    this.Text = value.ToString();
            }
        }

        private static double defaultStake = 2;
        public static double DefaultStake
        {
            get { return UcStake.defaultStake; }
            set { UcStake.defaultStake = value; }
        }
        public StakeValueSource IzvorStakeVrednosti { get; set; }

        /// <summary>
        /// Specify is zero text - "0"  for stake alowed ( = false)
        /// </summary>
        public bool ZeroNotAcceptable { get; set; }
        public bool IsEmptyText
        {
            get
            {
                return this.Text == "";
            }
        }
        private void UcitajValue()
        {
            if (this.ZeroNotAcceptable && this.Text == "0")
            {
                this.value = 0;
                this.Text = "";
                return;
            }
            if (this.Text == "")
            {
                this.value = 0;
                return;
            }

            try
            {
                if ((this.IzvorStakeVrednosti == StakeValueSource.Profit)
                    && this.Text.Contains("-")
                    && !this.Text.StartsWith("-")
                    && this.Text != "-")
                {
                    var val = this.Text.Replace("-", "");
                    this.Text = "-" + val;
                }
                this.ValueKorisnicki =
                    double.Parse(this.Text);
            }
            catch
            {
                if ((this.IzvorStakeVrednosti == StakeValueSource.Profit) && this.Text == "-")
                {
                    this.Value = 0;
                }
                else
                    this.Value = DefaultStake;
            }
        }

        private void ucStake_Leave(object sender, EventArgs e)
        {
            UcitajValue();
        }

        private void ucStake_TextChanged(object sender, EventArgs e)
        {
            UcitajValue();
        }

        private void ucStake_KeyDown(object sender, KeyEventArgs e)
        {
            if(this.IzvorStakeVrednosti != StakeValueSource.Profit)
                this.IzvorStakeVrednosti = StakeValueSource.Regular;
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back || e.KeyCode == Keys.Tab || e.Alt || e.KeyCode == Keys.Home || e.KeyCode == Keys.End) { return; }

            else
            {
                string x = Thread.CurrentThread.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
                bool IsDecimalSeparator;
                if (e.KeyCode == Keys.Decimal || e.KeyCode == Keys.OemPeriod)
                {
                    if (x == ".")
                    {
                        if (this.Text.Contains(x) && !this.SelectedText.Contains(x))
                            IsDecimalSeparator = false;
                        else
                            IsDecimalSeparator = true;
                    }
                    else
                        IsDecimalSeparator = false;
                }
                else
                    IsDecimalSeparator = false;

                if (!Char.IsDigit((char)e.KeyValue)
                    && !char.IsControl((char)e.KeyValue)
                    && e.KeyCode != Keys.Left
                    && e.KeyCode != Keys.Right
                    && IsDecimalSeparator == false)
                {
                    if ((int)e.KeyCode < 96 || (int)e.KeyCode > 105)
                    {
                        if (e.KeyCode != Keys.Insert && e.KeyCode!=Keys.NumLock)
                        {
                            if (!((this.IzvorStakeVrednosti == StakeValueSource.Profit) && (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)))
                                e.SuppressKeyPress = true;
                        }
                    }
                }
            }
            if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Escape))
            {
                e.SuppressKeyPress = true;
                ActionKeyDown?.Invoke(this, e.KeyCode);
            }
        }
        public event EventHandler<Keys> ActionKeyDown;
        #region Dispose & Initialize
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
