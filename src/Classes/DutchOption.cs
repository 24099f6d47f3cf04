/*
 * The numeric suffixes do not set the values, which run from 0 to 3.
 */
namespace NortaTor.Classes
{
    public enum DutchOption
    {
        TotalStakeAmount_1,
        SetStakeForEachSelection_2,
        FixedProfitForEachSelection_3,
        SetProfitForEachSelection_4
    }
}
