/*
 * Holds the settings objects for the betting tools. A shared abstract base carries the on/off
 * state, the time it last changed and a selected runner, and one subclass per tool adds that
 * tool's parameters. Each subclass writes its fields to ProgramSettings under keys made of a short
 * tool prefix plus the property name. Loading reads them back into the instance the tool's control
 * already owns instead of creating a new one. Clone gives a separate copy of the tool-specific
 * fields.
 */
using BV.Settings;
using NortaTor.Classes.TO;
using NortaTor.Controls;
using NortaTor.Controls.BettingTools;
using System;

namespace NortaTor.Classes.BettingTools
{

    // bazna apstraktna klasa
    public abstract class DataUc
    {
        // enabled
        public bool ToolEnabled { get; set; }
        public DateTime LastTimeEnabledChanged { get; set; }

        // za Selabled runnere
        public RunnerId SelectedRunId { get; set; }

        /// <summary>
        /// Each override here writes only the subclass's own parameters; none persists the base
        /// properties.
        /// </summary>
        public abstract void SaveToSettings(ProgramSettings ps);

        /// <summary>
        /// Every override copies only the subclass fields, so the copy's ToolEnabled,
        /// LastTimeEnabledChanged and SelectedRunId keep their default values.
        /// </summary>
        public abstract DataUc Clone();
    }

    public class DataUcChase : DataUc
    {
        /// <summary>
        /// Keys therefore read like CH_TicksToMove. Renaming a property changes its key, and
        /// previously saved values fall back to the defaults.
        /// </summary>
        private const string prefix = "CH_";
        public int TicksToMove { get; set; }
        public int SecsBetweenMove { get; set; }
        /// <summary>
        /// Read by Chase: each move shifts the price by TicksToMove ticks, and moves continue while
        /// (moves+1)*TicksToMove stays within TotalTicksToMove.
        /// </summary>
        public int TotalTicksToMove { get; set; }

        /// <summary>
        /// Converts seconds to milliseconds for the Chase timer interval; the default 5 gives 5000.
        /// </summary>
        public int MilliSecsBetweenMove() { return 1000 * SecsBetweenMove; }

        public override void SaveToSettings(ProgramSettings ps)
        {
            ps.SetInt(prefix + nameof(TicksToMove), TicksToMove);
            ps.SetInt(prefix + nameof(SecsBetweenMove), SecsBetweenMove);
            ps.SetInt(prefix + nameof(TotalTicksToMove), TotalTicksToMove);
        }

        public static DataUcChase LoadFromSettings(ProgramSettings ps)
        {
            // Returns null without reading settings when the chase control does not exist or its
            // DataUc is another type. Otherwise it updates the control's instance in place and
            // returns it. The defaults give two moves of 2 ticks, 5 seconds apart.
            DataUcChase dt = UcTool.UcToolChase?.DataUc as DataUcChase;
            if (dt != null)
            {
                dt.TicksToMove = ps.GetInt(prefix + nameof(TicksToMove), 2);
                dt.SecsBetweenMove = ps.GetInt(prefix + nameof(SecsBetweenMove), 5);
                dt.TotalTicksToMove = ps.GetInt(prefix + nameof(TotalTicksToMove), 4);
            }
            return dt;
        }

        public override DataUc Clone()
        {
            return new DataUcChase()
            {
                TicksToMove = this.TicksToMove,
                SecsBetweenMove = this.SecsBetweenMove,
                TotalTicksToMove = this.TotalTicksToMove
            };
        }
    }

    public class DataUcDripFeed : DataUc
    {
        private const string prefix = "DF_";
        public Side Side { get; set; }
        public ToolDripFeedPrice DripFeedPrice { get; set; }
        public double StakeTotal { get; set; }
        public double StakeDrip { get; set; }
        public int SecsBetween { get; set; }

        public int MilliSecsBetween() { return 1000 * SecsBetween; }

        public override void SaveToSettings(ProgramSettings ps)
        {
            // Enums are stored as their int values, so reordering the members of Side or
            // ToolDripFeedPrice changes what saved numbers mean.
            ps.SetInt(prefix + nameof(Side), (int)Side);
            ps.SetInt(prefix + nameof(DripFeedPrice), (int)DripFeedPrice);
            ps.SetDouble(prefix + nameof(StakeTotal), StakeTotal);
            ps.SetDouble(prefix + nameof(StakeDrip), StakeDrip);
            ps.SetInt(prefix + nameof(SecsBetween), SecsBetween);
        }

        public static DataUcDripFeed LoadFromSettings(ProgramSettings ps)
        {
            DataUcDripFeed dt = UcTool.UcToolDripFeed?.DataUc as DataUcDripFeed;
            if (dt != null)
            {
                dt.Side = (Side)ps.GetInt(prefix + nameof(Side), 0);
                dt.DripFeedPrice = (ToolDripFeedPrice)ps.GetInt(prefix + nameof(DripFeedPrice), 0);
                dt.StakeTotal = ps.GetDouble(prefix + nameof(StakeTotal), 4.0);
                dt.StakeDrip = ps.GetDouble(prefix + nameof(StakeDrip), 2.0);
                dt.SecsBetween = ps.GetInt(prefix + nameof(SecsBetween), 5);
            }
            return dt;
        }

        public override DataUc Clone()
        {
            return new DataUcDripFeed()
            {
                Side = this.Side,
                StakeTotal = this.StakeTotal,
                StakeDrip = this.StakeDrip,
                SecsBetween = this.SecsBetween,
                DripFeedPrice = this.DripFeedPrice
            };
        }
    }

    public class DataUcFillOrKill : DataUc
    {
        private const string prefix = "FK_";
        public int SecsToCancel { get; set; }

        /// <summary>
        /// Returns SecsToCancel in milliseconds; the default 5 gives 5000.
        /// </summary>
        public int MilliSecsBetweenMove() { return 1000 * SecsToCancel; }

        public override void SaveToSettings(ProgramSettings ps)
        {
            ps.SetInt(prefix + nameof(SecsToCancel), SecsToCancel);
        }

        public static DataUcFillOrKill LoadFromSettings(ProgramSettings ps)
        {
            DataUcFillOrKill dt = UcTool.UcToolFillOrKill?.DataUc as DataUcFillOrKill;
            if (dt != null)
            {
                dt.SecsToCancel = ps.GetInt(prefix + nameof(SecsToCancel), 5);
            }
            return dt;
        }

        public override DataUc Clone()
        {
            return new DataUcFillOrKill()
            {
                SecsToCancel = this.SecsToCancel,
            };
        }
    }

    public class DataUcStopLoss : DataUc
    {
        private const string prefix = "SL_";
        public ToolStopLossTypes Types { get; set; }
        public int StakeOffset { get; set; }
        public ToolStopLossStakeOffset StakeOffsetUnit { get; set; }
        /// <summary>
        /// Neither SaveToSettings nor LoadFromSettings handles this array; only Clone copies it.
        /// </summary>
        public DateTime?[] DatumVremenaUkljucenjaTipa { get; set; }

        public override void SaveToSettings(ProgramSettings ps)
        {
            // ToolStopLossTypes stores itself under the SL_Types key prefix passed here.
            Types.SaveToSettings(ps, prefix + nameof(Types));
            ps.SetInt(prefix + nameof(StakeOffset), StakeOffset);
            ps.SetInt(prefix + nameof(StakeOffsetUnit), (int)StakeOffsetUnit);
        }

        public static DataUcStopLoss LoadFromSettings(ProgramSettings ps)
        {

            // This uses a direct cast rather than as, so a DataUc of another type throws
            // InvalidCastException instead of returning null; a missing control still yields null.
            DataUcStopLoss dt = (DataUcStopLoss)UcTool.UcToolStopLoss?.DataUc;
            if (dt != null)
            {
                dt.Types = ToolStopLossTypes.LoadFromSettings(ps, prefix + nameof(Types));
                dt.StakeOffset = ps.GetInt(prefix + nameof(StakeOffset), 2);
                dt.StakeOffsetUnit = (ToolStopLossStakeOffset)ps.GetInt(prefix + nameof(StakeOffsetUnit), 0);
            }
            return dt;
        }

        public override DataUc Clone()
        {
            DataUcStopLoss dt = new DataUcStopLoss
            {
                Types = this.Types.Clone(),
                StakeOffset = this.StakeOffset,
                StakeOffsetUnit = this.StakeOffsetUnit,
            };
            // DatumVremenaUkljucenjaTipa must be non-null, since its Length is read. The elements
            // are nullable DateTime values, so the new array shares no state with the source.
            dt.DatumVremenaUkljucenjaTipa = new DateTime?[this.DatumVremenaUkljucenjaTipa.Length];
            Array.Copy(this.DatumVremenaUkljucenjaTipa, dt.DatumVremenaUkljucenjaTipa, this.DatumVremenaUkljucenjaTipa.Length);
            return dt;
        }
    }

    public class DataUcTickOffset : DataUc
    {
        private const string prefix = "TO_";
        public bool Hedge { get; set; }
        public int StakePercTrig { get; set; }
        public int FromBetPrice { get; set; }
        public ToolStopLossStakeOffset StakeOffsetUnit { get; set; }

        public override void SaveToSettings(ProgramSettings ps)
        {
            ps.SetBool(prefix + nameof(Hedge), Hedge);
            ps.SetInt(prefix + nameof(StakePercTrig), StakePercTrig);
            ps.SetInt(prefix + nameof(FromBetPrice), FromBetPrice);
            ps.SetInt(prefix + nameof(StakeOffsetUnit), (int)StakeOffsetUnit);
        }

        public static DataUcTickOffset LoadFromSettings(ProgramSettings ps)
        {
            DataUcTickOffset dt = UcTool.UcToolTickOffset?.DataUc as DataUcTickOffset;
            if (dt != null)
            {
                // Hedge defaults to true when no value was saved.
                dt.Hedge = ps.GetBool(prefix + nameof(Hedge), true);
                dt.StakePercTrig = ps.GetInt(prefix + nameof(StakePercTrig), 10);
                dt.FromBetPrice = ps.GetInt(prefix + nameof(FromBetPrice), 2);
                dt.StakeOffsetUnit = (ToolStopLossStakeOffset)ps.GetInt(prefix + nameof(StakeOffsetUnit), 0);
            }
            return dt;
        }

        public override DataUc Clone()
        {
            return new DataUcTickOffset
            {
                Hedge = this.Hedge,
                StakePercTrig = this.StakePercTrig,
                FromBetPrice = this.FromBetPrice,
                StakeOffsetUnit = this.StakeOffsetUnit,
            };
        }
    }
}
