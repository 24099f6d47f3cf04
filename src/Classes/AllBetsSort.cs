/*
 * Two sort keys, Price or Stake; Price is the default zero value.
 */
namespace NortaTor.Classes
{
    public enum AllBetsSort
    {
        Price,
        Stake
    }
}
