/*
 * Lets callers read or set whether an amount is a stake or liability, and subscribe to its
 * changes.
 */
using NortaTor.Classes;
using System;

namespace NortaTor.Controls
{
    /// <summary>
    /// A stake/liability toggle.
    /// </summary>
    public interface IUcStakeLiab
    {
        StakeLiability Value { get; set; }
        event EventHandler StakeLiabValueChanged;
    }
}
