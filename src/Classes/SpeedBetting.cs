/*
 * Turns F-key and digit keystrokes into quick orders on the place-bet form held in FrmPlaceBet.
 * KeyDown records the F key as 1–12 in FkeyValue. In OneKey mode it places the order at once; in
 * TwoKeys mode a following digit sets NumValue and then places it. PlaceOrder takes the runner's
 * best price shifted by the increment configured for that F key and a stake from the configured
 * stake list, then clears FkeyValue. LoadFromSettings and SaveToSettings copy the increment and
 * stake strings between UserSettings and the UcSpeedBet controls, and an optional timer drops a
 * pending F key after a delay.
 */
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.Forms;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Windows.Forms;

namespace NortaTor.Classes
{
    public static class SpeedBetting
    {
        /// <summary>
        /// One-shot timer armed in TwoKeys mode after an F key; when it fires, the pending F key is
        /// dropped.
        /// </summary>
        static Timer timAutoReset;
        static Boolean enabled;
        static FrmPlacebet frmPlaceBet = null;
        /// <summary>
        /// Re-entry guard for the FrmPlaceBet setter while checkboxes on the form are being
        /// unchecked.
        /// </summary>
        static bool inUncheckProcess = false;

        static SpeedBetting()
        {
            timAutoReset = new Timer();
            timAutoReset.Tick += TimAutoReset_Tick;
        }

        private static void TimAutoReset_Tick(object sender, EventArgs e)
        {
            StateReset();
            timAutoReset.Stop();
        }

        public static void LoadFromSettings(Control container, SpeedBetCtrlType ctrlType)
        {
            try
            {
                // Controls are matched by name: the prefix plus a two-digit index starting at 01,
                // e.g. i = 0 with Increments gives "sbInc01".
                var ucs = container.Controls.OfType<UcSpeedBet>();
                var speedBetNames = ctrlType == SpeedBetCtrlType.Increments ?
                    UserSettings.SpeedBetIncrements :
                    UserSettings.SpeedBetStakes;
                var prefix = ctrlType == SpeedBetCtrlType.Increments ? "sbInc" : "sbStake";
                for (int i = 0; i < speedBetNames.Length; i++)
                    ucs.Where(it => it.Name == $"{prefix}{i + 1:00}").FirstOrDefault().Value = speedBetNames[i];
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
        }

        public static void SaveToSettings(Control container, SpeedBetCtrlType ctrlType)
        {
            try
            {
                var ucs = container.Controls.OfType<UcSpeedBet>();
                var speedBetNames = ctrlType == SpeedBetCtrlType.Increments ?
                    UserSettings.SpeedBetIncrements :
                    UserSettings.SpeedBetStakes;
                var prefix = ctrlType == SpeedBetCtrlType.Increments ? "sbInc" : "sbStake";
                for (int i = 0; i < speedBetNames.Length; i++)
                    speedBetNames[i] = ucs.Where(it => it.Name == $"{prefix}{i + 1:00}").FirstOrDefault().Value.ToUpper();
            }
            catch (Exception x)
            {
                Logger.AddToLog(x, LoggerMsgType.AppMsg);
            }
        }

        /// <summary>
        /// True when no UcSpeedBet in the container is unvalidated, which includes a container with
        /// none.
        /// </summary>
        public static bool AllValid(Control container) =>
            container.Controls.OfType<UcSpeedBet>().Where(it => !it.IsValidated).Count() == 0;

        public static event EventHandler EnabledChanged;
        static public Boolean Enabled
        {
            get => enabled;
            set
            {
                // The event fires and the checkbox visibility changes only on an actual change.
                if (value != enabled)
                {
                    enabled = value;
                    EnabledChanged?.Invoke(null, EventArgs.Empty);
                    PlaceBetForms.ShowSpeedBetCheckBoxes = value;
                }
            }
        }

        /// <summary>
        /// FkeyValue 0 means no F key is pending; KeyDown sets 1–12, and StateReset and PlaceOrder
        /// clear it.
        /// </summary>
        public static Boolean FkeyPressed => FkeyValue != 0;
        public static Int32 FkeyValue { get; set; }
        /// <summary>
        /// Last digit pressed, 0–9. StateReset and PlaceOrder leave it alone, so in TwoKeys mode it
        /// keeps the previous digit until a new one is pressed.
        /// </summary>
        public static Int32? NumValue { get; set; }

        static public FrmPlacebet FrmPlaceBet
        {
            get => frmPlaceBet;
            set
            {
                // Any assignment that reaches this setter while the form's checkboxes are being
                // unchecked is ignored, so the form cannot be replaced mid-call.
                if (!inUncheckProcess)
                {
                    frmPlaceBet = value;
                    if (frmPlaceBet != null)
                    {
                        inUncheckProcess = true;
                        // Removing before adding keeps a single subscription when the same form is
                        // assigned again.
                        frmPlaceBet.GotRunnerCached -= FrmPlaceBet_GotRunnerCached;
                        frmPlaceBet.GotRunnerCached += FrmPlaceBet_GotRunnerCached;
                        PlaceBetForms.UncheckSpeedBetCheckBoxes(frmPlaceBet);
                        inUncheckProcess = false;
                    }
                }
            }
        }

        public static event EventHandler CurrentPriceCalculated;
        /// <summary>
        /// Raises CurrentPriceCalculated with the price as sender. The price is null when no F key
        /// is pending or when the calculation throws; the exception is only written to the console.
        /// </summary>
        private static void FrmPlaceBet_GotRunnerCached(object sender, EventArgs e)     // price needed to display on FrmPlaceBet
        {
            Double? price = null;
            try
            {
                if (FkeyPressed)
                    price = CalculatePrice();
            }
            catch (Exception x)
            {
                Console.WriteLine(x);
            }
            CurrentPriceCalculated?.Invoke(price, EventArgs.Empty);
        }

        public static void KeyDown(KeyEventArgs e)      // tu prihvatamo F tipku - ukoliko je ukljuceno, ostatak delamo u PlaceOrder
        {
            if (!Enabled)
                return;

            // F1–F12 have key values 112–123, so subtracting 111 gives 1–12, e.g. F3 (114) gives
            // 3.
            if (e.KeyValue >= 112 && e.KeyValue <= 123)
            {
                FkeyValue = e.KeyValue - 111;
                if (UserSettings.SpeedBetPlayType == SpeedBetPlayType.OneKey)
                    PlaceOrder();
                else
                {
                    // A setting of 0 disables auto-reset; otherwise seconds become milliseconds,
                    // e.g. 5 gives 5000.
                    if (UserSettings.SpeedBetAutoResetSecs != 0)
                    {
                        timAutoReset.Interval = UserSettings.SpeedBetAutoResetSecs * 1000;
                        timAutoReset.Start();
                    }
                }
            }
            else
            {
                // Shift+Escape cancels a pending F key but does not stop the auto-reset timer.
                if (FkeyPressed && e.Shift && e.KeyCode == Keys.Escape)
                    StateReset();

                if (e.KeyValue >= 48 && e.KeyValue <= 57)       // numbers 0-9
                {
                    // Digits are ignored when no form is selected; PlaceOrder itself checks for a
                    // pending F key.
                    if (FrmPlaceBet == null)
                        return;
                    NumValue = e.KeyValue - 48; // 48 => ascii za 0 // 49 => ascii za 1
                    PlaceOrder();
                }
            }

        }

        public static void StateReset()
        {
            FkeyValue = 0;
        }

        public async static void PlaceOrder()
        {
            // No form, no pending F key, or no digit yet in TwoKeys mode: the state is reset and
            // nothing is placed.
            if (frmPlaceBet == null || !FkeyPressed || ((UserSettings.SpeedBetPlayType == SpeedBetPlayType.TwoKeys) && !NumValue.HasValue))
            {
                FkeyValue = 0;      // reset state
                return;
            }
            try
            {
                double price = CalculatePrice();
                // In TwoKeys mode the digit picks the stake (digit 1 → index 0). In OneKey mode
                // the F key picks both the increment and the stake, e.g. F2 uses index 1 for each.
                double stake = UserSettings.SpeedBetPlayType == SpeedBetPlayType.TwoKeys ?
                    CalculateStake(NumValue.Value - 1) :
                    CalculateStake(FkeyValue - 1);
                stake = Utils.AdjustStake(stake, price, FrmPlaceBet.StakeLiability, FrmPlaceBet.Side); // prilagodjavanje state-a u slucaju da je nemoguce potrefiti zeljenu kvotu
                var ppriRequest = await OrderActions.PlaceOrder(FrmPlaceBet.Side, price, stake, FrmPlaceBet.InPlayDelay,
                    FrmPlaceBet.KeepTheBet, true, FrmPlaceBet.MarketId, FrmPlaceBet.RunId, FrmPlaceBet.RunnerName, null);
            }
            catch (Exception x)
            {
                if (x.Message.Contains("out of range"))
                    Logger.AddToLog("Desired price is not available", LoggerMsgType.UserMsg);
                else
                    Logger.AddToLog(x, LoggerMsgType.UserMsg);
            }
            finally
            {
                // Runs on success and on failure, so every attempt uses up the pending F key.
                FkeyValue = 0;      // reset state
            }
        }

        /// <summary>
        /// The first character is a sign and the rest is an integer, e.g. "+3" gives 3 and "-2"
        /// gives -2. Empty or one-character strings give 0, any first character other than '-'
        /// counts as plus, and non-numeric text makes Int32.Parse throw.
        /// </summary>
        private static Int32 IncrementStr2Num() // string je sa pocetnim karakterom + ili -
        {
            var incrementStr = UserSettings.SpeedBetIncrements[FkeyValue - 1];
            if (String.IsNullOrEmpty(incrementStr) || incrementStr.Length == 1)
                return 0;

            if (incrementStr[0] == '-')
                return -Int32.Parse(incrementStr.Substring(1));
            else
                return Int32.Parse(incrementStr.Substring(1));
        }

        /// <summary>
        /// A numeric entry is returned as parsed, the literal "MAX" yields UserSettings.Funds, and
        /// anything else throws.
        /// </summary>
        private static Double CalculateStake(Int32 idxStakes)
        {
            var liability = UserSettings.Funds;

            string StakeStr = UserSettings.SpeedBetStakes[idxStakes];
            Double stake;
            if (!Double.TryParse(StakeStr, out stake))
            {
                if (StakeStr == "MAX")
                {
                    stake = liability;
                }
                else
                    throw new Exception($"Stake value '{StakeStr}' is not valid.");
            }
            return stake;
        }

        /// <summary>
        /// Takes the best price on the form's side (AvailableToBack[0] or AvailableToLay[0]) and
        /// maps it to an integer with Kvota.IndeksKvote. It adds the increment and maps the result
        /// back with Kvota.KvotaIndeksa.
        /// </summary>
        private static Double CalculatePrice()
        {
            Side side = FrmPlaceBet.Side;
            ExchangePrices queryExchangePrices = FrmPlaceBet.RunnerCached.ExchangePrices;
            int increment = IncrementStr2Num();
            // For LAY the sign is flipped, so "+1" moves a lay price the opposite way from a back
            // price.
            if (side == Side.LAY)
                increment = -increment;
            int price = Kvota.IndeksKvote(side == Side.BACK ? queryExchangePrices.AvailableToBack[0].Price : queryExchangePrices.AvailableToLay[0].Price);
            return Kvota.KvotaIndeksa(price + increment);
        }
    }
}
