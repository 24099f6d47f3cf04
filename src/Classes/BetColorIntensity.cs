/*
 * Three intensity levels for bet colours; Light is the default zero value.
 */
namespace NortaTor.Classes
{
    public enum BetColorIntensity
    {
        Light,
        Normal,
        Dark
    }
}
