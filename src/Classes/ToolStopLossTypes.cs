/*
 * Keeps an ordered set of ToolStopLossType values with no duplicates. The set is stored as one
 * boolean setting per enum member and printed as a short letter code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BV.Settings;

namespace NortaTor.Classes
{
    public class ToolStopLossTypes
    {
        List<ToolStopLossType> types = new List<ToolStopLossType>();

        public ToolStopLossTypes()
        {
        }

        public ToolStopLossTypes(ToolStopLossTypes that)
        {
            // The list holds enum values, so copying its contents yields an independent set.
            types.AddRange(that.types);
        }

        public Boolean Contains(ToolStopLossType type) => types.Contains(type);
        /// <summary>
        /// True if any given type is present; false for an empty argument list.
        /// </summary>
        public Boolean Contains(params ToolStopLossType[] targetTypes)
        {
            foreach (var targetType in targetTypes)
                if (types.Contains(targetType))
                    return true;
            return false;
        }

        public void SaveToSettings(ProgramSettings ps, String prefix)
        {
            // Writes every enum member under the prefix plus the member name, e.g. prefix "sl" and
            // Hedge give "slHedge", so absent types are stored as false.
            foreach (ToolStopLossType type in Enum.GetValues(typeof(ToolStopLossType)))
                ps.SetBool($"{prefix}{type}", types.Contains(type));
        }

        public static ToolStopLossTypes LoadFromSettings(ProgramSettings ps, String prefix)
        {
            var ret = new ToolStopLossTypes();
            foreach (ToolStopLossType type in Enum.GetValues(typeof(ToolStopLossType)))
                if (ps.GetBool($"{prefix}{type}", false))
                    ret.Add(type);
            return ret;
        }

        public ToolStopLossTypes Add(ToolStopLossType type)
        {
            if (!Contains(type))
                types.Add(type);
            return this;      // to support linq
        }

        public ToolStopLossTypes Clone() => new ToolStopLossTypes(this);

        /// <summary>
        /// One letter per type in insertion order, joined by "+", e.g. Hedge then Trail gives
        /// "h+t"; an empty set gives an empty string.
        /// </summary>
        public override String ToString() => String.Join("+", types.Select(it => Skracenica(it)));
        private static Char Skracenica(ToolStopLossType type)
        {
            switch (type)
            {
                case ToolStopLossType.Hedge:
                    return 'h';
                case ToolStopLossType.Trail:
                    return 't';
                case ToolStopLossType.Chase:
                    return 'c';
                case ToolStopLossType.Auto:
                    return 'a';
                default:
                    // Any enum member without a letter here makes ToString throw.
                    throw new Exception("Nepoznat ToolStopLossType!");
            }
        }
    }
}
