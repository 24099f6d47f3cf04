namespace NortaTor.Controls
{
    /// <summary>
    /// Size class of the vertical stake/liability toggle.
    /// </summary>
    public enum StakeLiabButtonSize
    {
        Smaller,
        Small,
        Regular,
        Big
    }
}
