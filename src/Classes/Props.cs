/*
 * Names every setting the program stores as a member of one enum, so code refers to a setting by
 * member instead of by string. Members are kept in alphabetical order, and prefixes such as
 * InitFrm, Login_ and SoundAPI_ group the settings of one area.
 */
namespace NortaTor.Classes
{
    /// <summary>
    /// Keys of the values SettingsHandler keeps in ProgramSettings. The store takes a key by its
    /// name, so each member name is the stored key.
    /// </summary>
    public enum Props
    {
        /// <summary>
        /// Renaming a member changes the key its value is stored under, so a value saved under the
        /// old name is no longer read through it.
        /// </summary>
        AllBetsSort,
        AutoPrebaciNaTpLeftBets,
        DataLogDepth,
        DataLogExTraded,
        DataLogRefreshRate,
        DefaultInterface,
        GridAvailablePricesCount,
        InitFrmMainLocX,
        InitFrmMainLocY,
        InitFrmMainMaximized,
        InitFrmMainSizeH,
        InitFrmMainSizeW,
        InitFrmMatchedsHeight,
        InitFrmMatchedsMinimized,
        InitFrmUnmatchedsHeight,
        InitFrmUnmatchedsMinimized,
        IsLowerRes,
        IsLowerResFirstTime,
        LadderMouseScroll,
        LadderRotation,
        Login_ApiEndpointDomain,
        Login_Email,
        Login_NacinLogovanja,
        Login_UcitajUsername,
        Login_UserName,
        MatchedDisplay,
        MiddleClick,
        PlaceBetActivateItsMarketTab,
        PlaceBetPosition,
        PriceVolumeTradedDefault,
        PriceVolumeTradedRefresh,
        ProfitLossDataSource,
        RefreshRateBets,
        RefreshRateMarketData,
        RefreshRateProfitLoss,
        RefreshRateSameValues,
        RefreshRatesFirstTime,
        RpsLimit,
        SaveManualStake,
        ScMainSplitterDistance,
        SoundAPI_AlarmLimit,
        SoundAPI_OrangeLimit,
        SoundAPI_RedLimit,
        SpeedBetAutoResetSecs,
        SpeedBetPlayType,
        StakeLiability,
        VertLadderCellDimIndex,
        WhatIf
    }
}
