/*
 * Moves user preferences between a ProgramSettings store and the application's static state:
 * UserSettings, the main form, the floating grid forms, the betting-tool data and the login panel.
 * The main-form LoadSettings reads each key with a default, in a fixed sequence tagged by a phase
 * counter. On any exception it logs that phase, tells the user and sets
 * UserSettings.PS.ReturnDefaultValues, and its return value reports that flag. The main-form
 * SaveSettings writes the same values back, clears and rewrites the numbered favourite and
 * market-search keys, then persists through ps.SaveSettings. Several load defaults depend on
 * first-time flags that SaveSettings always writes as false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using BV.Settings;
using NortaTor.Controls;
using NortaTor.Controls.BettingTools;
using NortaTor.Forms;
using NortaTor.F.Data;
using System.Windows.Forms;
using NortaTor.Classes.MarketNavigation;
using NortaTor.Classes.BettingTools;

namespace NortaTor.Classes
{
  /// <summary>
  /// Holds no state of its own; every value read or written lives in UserSettings, the forms, other
  /// static classes or the ProgramSettings passed in.
  /// </summary>
  public static class SettingsHandler
  {
    /// <summary>
    /// Returns false when UserSettings.PS.ReturnDefaultValues is set after loading, whether the
    /// catch set it or it was already set before the call. Values assigned before a failure stay
    /// assigned, because nothing is rolled back.
    /// </summary>
    public static bool LoadSettings(FrmMain frm, ProgramSettings ps) {
      // Counts completed sections so the log can show where loading stopped; it is 1 for the first
      // section and reaches 13 by the floating-form section.
      int phase = 1;
      try {
        UserSettings.MiddleClick


                        = ps.GetBool(Props.MiddleClick, false);

        UserSettings.SaveManualStake


                        = ps.GetBool(Props.SaveManualStake, true);

        UserSettings.WhatIf


                        = ps.GetBool(Props.WhatIf, false);

        UserSettings.AutoPrebaciNaTpLeftBets


                        = ps.GetBool(Props.AutoPrebaciNaTpLeftBets, true);

        UserSettings.PlaceBetActivateItsMarketTab


                        = ps.GetBool(Props.PlaceBetActivateItsMarketTab, true);
        // True until the first save, because SaveSettings always writes IsLowerResFirstTime as
        // false.
        var isLowerResFT


                        = ps.GetBool(Props.IsLowerResFirstTime, true);
        // Recomputed on every load from the primary screen: a screen 900 pixels high gives true,
        // and 1080 gives false.
        UserSettings.LowMonitorRes =
                        Screen.PrimaryScreen.Bounds.Height < 924;
        // On the first run the control size follows the screen. Afterwards the saved IsLowerRes
        // value wins, and the screen result is only its default.
        if (isLowerResFT)
          UserSettings.SmallCtrls = UserSettings.LowMonitorRes;
        else
          UserSettings.SmallCtrls
                        = ps.GetBool(Props.IsLowerRes,
                        UserSettings.LowMonitorRes);
        // Must come after SmallCtrls is final, since the font choice depends on it.
        Fonts.AdjustFonts(UserSettings.SmallCtrls);

        UserSettings.GridAvailablePricesCount


                        = ps.GetInt(Props.GridAvailablePricesCount, 6);

        // Location and size default to zero, but the window opens maximized unless a saved value
        // says otherwise.
        frm.Location =
                        new Point(ps.GetInt(Props.InitFrmMainLocX, 0),
                        ps.GetInt(Props.InitFrmMainLocY, 0));

        frm.Size =
                        new Size(ps.GetInt(Props.InitFrmMainSizeW, 0),
                        ps.GetInt(Props.InitFrmMainSizeH, 0));

        frm.WindowState =
             ps.GetBool(Props.InitFrmMainMaximized, true)
             ? FormWindowState.Maximized : FormWindowState.Normal;
        phase += 1;
        // The check passed to GetInt admits only positive distances; 330 is the default.
        frm.ScMainSplitterDistance =
            ps.GetInt(Props.ScMainSplitterDistance, 330, i => i > 0);

        UserSettings.PlaceBetPosition


                        = ps.GetInt(Props.PlaceBetPosition, 1);

        // On the first run all three refresh rates take RefreshRateDefault and are kept equal.
        // SaveSettings writes RefreshRatesFirstTime as false, so later loads read each rate with
        // RefreshRateValid as the check.
        if (ps.GetBool(Props.RefreshRatesFirstTime, true)) {
          UserSettings.RefreshRateSameValues = true;
          UserSettings.RefreshRateProfitLoss =
                          UserSettings.RefreshRateBets =
                          UserSettings.RefreshRateMarketData = UserSettings.RefreshRateDefault;
        }
        else {
          UserSettings.RefreshRateSameValues


                          = ps.GetBool(Props.RefreshRateSameValues, true);

          UserSettings.RefreshRateMarketData


                          = ps.GetInt(Props.RefreshRateMarketData, UserSettings.RefreshRateDefault,
                          UserSettings.RefreshRateValid);

          UserSettings.RefreshRateBets


                          = ps.GetInt(Props.RefreshRateBets, UserSettings.RefreshRateDefault,
                          UserSettings.RefreshRateValid);

          UserSettings.RefreshRateProfitLoss


                          = ps.GetInt(Props.RefreshRateProfitLoss, UserSettings.RefreshRateDefault,
                          UserSettings.RefreshRateValid);
        }
        // Called only after all three refresh rates are assigned, in both branches, so it sees the
        // final values.
        BfDataSupplier.LoadRefreshIntervals();
        phase += 1;

        // Both values are fixed here rather than read from ps, even though SaveSettings writes
        // RpsLimit and ProfitLossDataSource.
        UserSettings.ProfitLossDS = ProfitLossDS.BetFair;


        RPS.Limit = 1000;

        // Stored integers are cast straight to the enums, with no range check on these three.
        UserSettings.StakeLiability


                        = (StakeLiability)ps.GetInt(Props.StakeLiability,
                        0);
        UserSettings.PriceVolumeTradedDefault


                        = (PriceVolumeTradedDefault)ps.GetInt(Props.
                        PriceVolumeTradedDefault, 2);
        UserSettings.PriceVolumeTradedRefresh


                        = ps.GetInt(Props.PriceVolumeTradedRefresh, 5);
        phase += 1;
        UserSettings.SoundInPlay


                        = ps.GetBool(ZvukEnum.InPlay, true);

        UserSettings.SoundMatched


                        = ps.GetBool(ZvukEnum.Matched, true);

        UserSettings.SoundBetNotPlaced


                        = ps.GetBool(ZvukEnum.BetNotPlaced, true);

        UserSettings.SoundSuspended


                        = ps.GetBool(ZvukEnum.Suspended, true);

        UserSettings.SoundTenSecBeforeMatch


                        = ps.GetBool(ZvukEnum.TenSecBeforeMatch, true);

        UserSettings.SoundAPI_Alarm


                        = ps.GetBool(ZvukEnum.API_Alarm, true);

        // Each limit has a floor enforced by the check passed to GetInt: 200 for the alarm and red
        // limits, and 100 for the orange limit.
        UserSettings.SoundAPI_AlarmLimit


                        = ps.GetInt(Props.SoundAPI_AlarmLimit, 1000, i => i >=
                        200);

        UserSettings.SoundAPI_OrangeLimit


                        = ps.GetInt(Props.SoundAPI_OrangeLimit, 250, i => i >=
                        100);

        UserSettings.SoundAPI_RedLimit


                        = ps.GetInt(Props.SoundAPI_RedLimit, 1000, i => i >= 200);



        // When a file with this name exists in the app data folder, it is deleted and the
        // exception is thrown. The catch below then logs phase 4, shows the reset message and sets
        // ReturnDefaultValues. Deleting first makes this happen only once per file.
        var fn = Path.Combine(AppData.FolderPath, "pera.txt");
        if (File.Exists(fn)) {
          File.Delete(fn);
          throw new Exception("This row has been removed from a table" +
                          " and does not have any data. BeginEdit() will allow creation" +
                          " of new data in this row.Please contact NortaTor administrators.");
        }

        phase += 1;
        // Each metadata entry is looked up by its own key, and its current Visible value is the
        // default, so entries with no stored key keep what they had.
        foreach (var item in UserSettings.Metadata.Podaci) {
          item.Value.Visible = ps.GetBool(item.Key, item.Value.Visible);
        }

        // The index must lie between LadderGraphicsItem.MinId and MaxId. ApplySelectedValues runs
        // right after, so the ladder graphics follow the loaded index.
        UserSettings.VertLadderCellDimIndex


                        = ps.GetInt(Props.VertLadderCellDimIndex,
                        LadderGraphicsItem.DefaultId(),
                        it => it >= LadderGraphicsItem.MinId && it <=
                        LadderGraphicsItem.MaxId);

        LadderGraphicsItem.ApplySelectedValues(UserSettings.VertLadderCellDimIndex);

        // These three enums are checked with Utils.EnumValueValid, so a stored integer outside the
        // enum falls under the check rather than being cast blindly. AllBetsSort below has no such
        // check.
        UserSettings.LadderRotation


                        = (LadderRotation)ps.GetInt(Props.LadderRotation, 0,
                        it => Utils.EnumValueValid(typeof(LadderRotation),
                        it));

        UserSettings.LadderMouseScroll


                        = (LadderMouseScroll)ps.GetInt(Props.LadderMouseScroll,
                        2, it => Utils.EnumValueValid(typeof(LadderMouseScroll),
                        it));

        UserSettings.MatchedDisplay


                        = (MatchedDisplay)ps.GetInt(Props.MatchedDisplay, 0,
                        it => Utils.EnumValueValid(typeof(MatchedDisplay), it));

        UserSettings.AllBetsSort


                        = (AllBetsSort)ps.GetInt(Props.AllBetsSort, 0);

        phase += 1;
        // Ten default strings are given for each list. LoadStakeLiabSettings indexes them by
        // position, up to UserSettings.Stakes.Length.
        LoadStakeLiabSettings(ps, "Stake", "2", "3", "4", "5", "10", "25", "50",
                        "100", "150", "200");
        LoadStakeLiabSettings(ps, "Liab", "2", "3", "4", "5", "7.5", "10", "15",
                        "25", "50", "75");
        phase += 1;
        UserSettings.DataLogRefreshRate


                        = ps.GetInt(Props.DataLogRefreshRate, 5000);

        UserSettings.DataLogDepth


                        = (DataLogDepth)ps.GetInt(Props.DataLogDepth, 0);

        UserSettings.DataLogExTraded


                        = ps.GetBool(Props.DataLogExTraded, false);

        phase += 1;
        UserSettings.SpeedBetPlayType


                        = (SpeedBetPlayType)ps.GetInt(Props.SpeedBetPlayType, 1);

        UserSettings.SpeedBetAutoResetSecs


                        = ps.GetInt(Props.SpeedBetAutoResetSecs, 30);


        // Increment and stake keys are loaded by two separate calls to the same helper, which
        // picks the target array from the string passed.
        LoadSpeedBetSettings(ps, "Increment");
        LoadSpeedBetSettings(ps, "Stake");
        phase += 1;
        // Keys run from Favourite00 to Favourite99. The first empty string ends the loop, which is
        // why the save numbers them with no gaps.
        for (var i = 0; i < 100; i++) {
          var s =
                          ps.GetString("Favourite" + i.ToString("00"));
          if (s == "")
            break;
          // Splits at the first '+'. For example, "1234+Premier League" gives "1234" and "Premier
          // League" to the node. Entries without '+' are skipped but do not end the loop.
          var idx = s.IndexOf('+');
          if (idx != -1) {
            var node = new TreeNodeEvent(s.Substring(0, idx), s.Substring(idx + 1),
                            "EVENT");
            // A node whose JsonMenuItemData.Id is already in the tree is not added again, so
            // duplicate keys yield one node.
            if (frm.tvFavourites.Nodes.OfType<TreeNodeEvent>().Select(it =>
                            it.JsonMenuItemData.Id).Contains(node.JsonMenuItemData.Id) ==
                            false) {
              frm.tvFavourites.Nodes.Add(node);
            }
          }
        }

        phase += 1;
        {
          // Reads searches by index from 0 until LoadFromPS returns null. A gap in the numbering
          // therefore ends the list early.
          var i = 0;
          while (true) {
            var ms =
                            MarketSearch.LoadFromPS(ps, i);
            if (ms == null)
              break;
            MarketSearch.AddOrReplace(UserSettings.MarketSearches, ms, true);
            i += 1;
          }
        }
        phase += 1;
        // Each tool's data object builds itself from ps. SaveSettings writes them back only
        // through the live UcTool controls.
        UserSettings.DataUcStopLoss =
                        DataUcStopLoss.LoadFromSettings(ps);
        UserSettings.DataUcChase =
                        DataUcChase.LoadFromSettings(ps);
        UserSettings.DataUcFillOrKill =
                        DataUcFillOrKill.LoadFromSettings(ps);
        UserSettings.DataUcDripFeed =
                        DataUcDripFeed.LoadFromSettings(ps);
        UserSettings.DataUcTickOffset =
                        DataUcTickOffset.LoadFromSettings(ps);
        phase += 1;
        // Cleared first so repeated loads do not hit duplicate keys. Every ToolType value then
        // gets one entry, defaulting to inactive, before UcTool.KontroleVidljive runs.
        UserSettings.ToolInitActive.Clear();
        foreach (ToolType v in Enum.GetValues(typeof(ToolType)))
          UserSettings.ToolInitActive.Add(v, ps.GetBool(v, false));
        UcTool.KontroleVidljive(null);

        phase += 1;

        UserSettings.DefaultInterface =
                        (PrikazMarketa)ps.GetInt(Props.DefaultInterface,
                        0);

        // These static fields are set before any FrmGridRunnerFloat is created from them; heights
        // default to 200.
        FrmGridRunnerFloat.InitFrmUnmatchedsMinimized


                        = ps.GetBool(Props.InitFrmUnmatchedsMinimized, false);

        FrmGridRunnerFloat.InitFrmMatchedsMinimized


                        = ps.GetBool(Props.InitFrmMatchedsMinimized, false);

        FrmGridRunnerFloat.InitFrmUnmatchedsHeight


                        = ps.GetInt(Props.InitFrmUnmatchedsHeight, 200);

        FrmGridRunnerFloat.InitFrmMatchedsHeight


                        = ps.GetInt(Props.InitFrmMatchedsHeight, 200);

        // The stored counter is raised by 100 on every load. A saved 250 starts this session at
        // 350, and SaveSettings later stores whatever value it has reached.
        F.COR.CustOrdRef.OrdCount =
                        ps.GetInt("OrdCount", 0) + 100;
      }
      catch (Exception ex) {
        // Any failure in any phase ends up here, and the message says every setting was reset. The
        // flag set next makes the method return false.
        Logger.AddToLog("User settings error, phase: " + phase,
           LoggerMsgType.AppMsg);
        Logger.AddToLog(ex, LoggerMsgType.AppMsg);
        Utils.ShowMbox("All settings were reset to default," +
                         " please set your values again.", "User settings");
        UserSettings.PS.ReturnDefaultValues = true;
      }

      if (UserSettings.PS.ReturnDefaultValues)
        return false;
      return true;
    }

    /// <summary>
    /// The same loop fills Stakes or Liabs, chosen by comparing property with "Stake", and its
    /// length comes from Stakes for both arrays. Keys are the property plus a 1-based index, such
    /// as Stake1 or Liab10.
    /// </summary>
    private static void LoadStakeLiabSettings(ProgramSettings ps, string
                    property,
                                              params string[] defaults) {
      for (var i = 0; i < UserSettings.Stakes.Length; i++) {
        if (property == "Stake") {
          UserSettings.Stakes[i] = ps.GetString(property + (i + 1).ToString()
                          ,
                                                defaults[i]);
          // An empty stored value, or one that double.TryParse rejects under the current culture,
          // is replaced by the default. A stored "abc" under Stake3 becomes "4".
          if (string.IsNullOrEmpty(UserSettings.Stakes[i]) ||
            double.TryParse(UserSettings.Stakes[i], out var dvar) == false) {
            UserSettings.Stakes[i] = defaults[i];
          }
        }
        else {
          UserSettings.Liabs[i] = ps.GetString(property + (i + 1).ToString(),
                                               defaults[i]);
          if (string.IsNullOrEmpty(UserSettings.Liabs[i]) ||
            double.TryParse(UserSettings.Liabs[i], out var dvar) == false) {
            UserSettings.Liabs[i] = defaults[i];
          }
        }
      }
    }

    /// <summary>
    /// Eight slots each. Increments default to -4 through +4 with no zero, and every stake defaults
    /// to "2". The target is SpeedBetIncrements only when property is "Increment", and
    /// SpeedBetStakes otherwise.
    /// </summary>
    private static void LoadSpeedBetSettings(ProgramSettings ps, string
                    property) {
      var increments = new string[] { "-4", "-3", "-2", "-1", "+1", "+2", "+3",
                     "+4" };
      var stakes = new string[] { "2", "2", "2", "2", "2", "2", "2", "2" };
      for (var i = 0; i < increments.Length; i++) {
        // Keys are 1-based, for example SpeedBetIncrement1 through SpeedBetIncrement8, matching
        // the names SaveSettings writes.
        var sett = "SpeedBet" + property + (i + 1);
        if (property == "Increment")
          UserSettings.SpeedBetIncrements[i] = ps.GetString(sett, increments[i]);
        else
          UserSettings.SpeedBetStakes[i] = ps.GetString(sett, stakes[i]);
      }

    }


    /// <summary>
    /// Writes the values LoadSettings reads, along with a few it does not, then calls
    /// ps.SaveSettings once at the end.
    /// </summary>
    public static void SaveSettings(FrmMain frm, ProgramSettings ps) {
      // Nothing is written for the "__DEFAULT__" user, so that store keeps only what other code
      // puts in it.
      if (ps.User == "__DEFAULT__")
        return;
      ps.SetBool(Props.WhatIf, UserSettings.WhatIf);
      ps.SetBool(Props.MiddleClick, UserSettings.MiddleClick);
      ps.SetBool(Props.SaveManualStake, UserSettings.SaveManualStake);
      ps.SetBool(Props.PlaceBetActivateItsMarketTab,
                          UserSettings.PlaceBetActivateItsMarketTab);
      ps.SetBool(Props.AutoPrebaciNaTpLeftBets,
                          UserSettings.AutoPrebaciNaTpLeftBets);
      ps.SetInt(Props.InitFrmMainLocX, frm.Location.X);
      ps.SetInt(Props.InitFrmMainLocY, frm.Location.Y);
      ps.SetInt(Props.InitFrmMainSizeW,
                     frm.Size.Width);
      ps.SetInt(Props.InitFrmMainSizeH,
                     frm.Size.Height);
      ps.SetBool(Props.InitFrmMainMaximized,
                    frm.WindowState == FormWindowState.Maximized);
      ps.SetInt(Props.ScMainSplitterDistance, frm.ScMainSplitterDistance);
      ps.SetInt(Props.PlaceBetPosition, UserSettings.PlaceBetPosition);
      ps.SetInt(Props.RpsLimit, RPS.Limit);

      // Writing false ends the first-run branches in LoadSettings, so the next load reads the
      // stored refresh rates and control size.
      ps.SetBool(Props.RefreshRatesFirstTime, false);
      ps.SetBool(Props.RefreshRateSameValues,
                     UserSettings.RefreshRateSameValues);
      ps.SetInt(Props.RefreshRateMarketData,
                     UserSettings.RefreshRateMarketData);
      ps.SetInt(Props.RefreshRateBets,
                     UserSettings.RefreshRateBets);
      ps.SetInt(Props.RefreshRateProfitLoss,
                     UserSettings.RefreshRateProfitLoss);
      ps.SetInt(Props.ProfitLossDataSource,
                     (int)UserSettings.ProfitLossDS);
      ps.SetInt(Props.StakeLiability,
                    (int)UserSettings.StakeLiability);
      ps.SetInt(Props.PriceVolumeTradedDefault,
                     (int)UserSettings.PriceVolumeTradedDefault);
      ps.SetInt(Props.PriceVolumeTradedRefresh,
                     UserSettings.PriceVolumeTradedRefresh);
      ps.SetBool(Props.IsLowerResFirstTime, false);
      ps.SetBool(Props.IsLowerRes,
                     UserSettings.SmallCtrls);
      ps.SetInt(Props.GridAvailablePricesCount,
                     UserSettings.GridAvailablePricesCount);
      ps.SetBool(ZvukEnum.InPlay, UserSettings.SoundInPlay);
      ps.SetBool(ZvukEnum.Matched, UserSettings.SoundMatched);
      ps.SetBool(ZvukEnum.BetNotPlaced, UserSettings.SoundBetNotPlaced);
      ps.SetBool(ZvukEnum.Suspended, UserSettings.SoundSuspended);
      ps.SetBool(ZvukEnum.TenSecBeforeMatch,
                                      UserSettings.SoundTenSecBeforeMatch);
      ps.SetBool(ZvukEnum.API_Alarm, UserSettings.SoundAPI_Alarm);
      ps.SetInt(Props.SoundAPI_AlarmLimit, UserSettings.SoundAPI_AlarmLimit);
      ps.SetInt(Props.SoundAPI_OrangeLimit, UserSettings.SoundAPI_OrangeLimit);
      ps.SetInt(Props.SoundAPI_RedLimit, UserSettings.SoundAPI_RedLimit);


      // Writes every metadata entry's Visible flag under its own key, so LoadSettings can find it.
      foreach (var kvp in UserSettings.Metadata.Podaci) {
        ps.SetBool(kvp.Key, UserSettings.Metadata.Podaci[kvp.Key].Visible);
      }

      ps.SetInt(Props.VertLadderCellDimIndex,
                      UserSettings.VertLadderCellDimIndex);
      ps.SetInt(Props.LadderRotation,
                      (int)UserSettings.LadderRotation);
      ps.SetInt(Props.LadderMouseScroll,
                      (int)UserSettings.LadderMouseScroll);
      ps.SetInt(Props.MatchedDisplay,
                      (int)UserSettings.MatchedDisplay);
      ps.SetInt(Props.AllBetsSort,
                      (int)UserSettings.AllBetsSort);
      ps.SetInt(Props.DataLogRefreshRate,
                      UserSettings.DataLogRefreshRate);
      ps.SetInt(Props.DataLogDepth,
                      (int)UserSettings.DataLogDepth);
      ps.SetBool(Props.DataLogExTraded,
                      UserSettings.DataLogExTraded);
      ps.SetInt(Props.SpeedBetPlayType,
                     (int)UserSettings.SpeedBetPlayType);
      ps.SetInt(Props.SpeedBetAutoResetSecs,
                      UserSettings.SpeedBetAutoResetSecs);
      // These loops use each array's own length, while the load always fills eight speed-bet slots
      // and, for stakes and liabilities, as many as Stakes.Length.
      for (var i = 0; i < UserSettings.SpeedBetIncrements.Length; i++) {
        ps.SetString("SpeedBetIncrement" + (i + 1).ToString(),
                     UserSettings.SpeedBetIncrements[i]);
      }

      for (var i = 0; i < UserSettings.SpeedBetStakes.Length; i++) {
        ps.SetString("SpeedBetStake" + (i + 1).ToString(),
                     UserSettings.SpeedBetStakes[i]);
      }


      for (var i = 0; i < UserSettings.Stakes.Length; i++) {
        ps.SetString("Stake" + (i + 1).ToString(),
                     UserSettings.Stakes[i]);
      }

      for (var i = 0; i < UserSettings.Liabs.Length; i++) {
        ps.SetString("Liab" + (i + 1).ToString(),
                     UserSettings.Liabs[i]);
      }


      // This removes all the old Favourite keys, and then the current tree is written back.
      for (var i = 0; i < 100; i++) {
        var nm =
                        "Favourite" + i.ToString("00");
        ps.Remove(nm);
      }

      // The keys are numbered without gaps, as the load stops at the first empty key. Nodes that
      // are not TreeNodeEvent, or that have favourites disabled, are not written.
      var favouriteIndex = 0;
      for (var i = 0; i < frm.tvFavourites.Nodes.Count; i++) {
        var node =
                        frm.tvFavourites.Nodes[i] as TreeNodeEvent;
        if (node != null && node.JsonMenuItemData.IsFavoritesEnabled) {
          // Each entry is stored as "Id+Name", for example "1234+Premier League", and is read back
          // by splitting at the first '+'.
          ps.SetString("Favourite" + (favouriteIndex++).ToString("00"), string.Format("{0}+{1}",
                                     node.JsonMenuItemData.Id, node.JsonMenuItemData.Name));
        }
      }

      // Old search keys are removed first, so fewer searches than last time leave no stale entries
      // for the load loop to pick up.
      MarketSearch.RemoveOldFromPS(ps);
      for (var i = 0; i < UserSettings.MarketSearches.Count; i++) {
        UserSettings.MarketSearches[i].SaveToPS(ps, i);
      }

      // Writes one flag per entry that LoadSettings placed in ToolInitActive.
      foreach (var kvp in UserSettings.ToolInitActive)
        ps.SetBool(kvp.Key, kvp.Value);
      // Only the StopLoss control is tested for null; the other four controls are then used
      // directly.
      if (UcTool.UcToolStopLoss != null) {
        UcTool.UcToolStopLoss.DataUc.SaveToSettings(ps);
        UcTool.UcToolChase.DataUc.SaveToSettings(ps);
        UcTool.UcToolFillOrKill.DataUc.SaveToSettings(ps);
        UcTool.UcToolDripFeed.DataUc.SaveToSettings(ps);
        UcTool.UcToolTickOffset.DataUc.SaveToSettings(ps);
      }

      ps.SetInt(Props.DefaultInterface, (int)UserSettings.DefaultInterface);

      ps.SetBool(Props.InitFrmUnmatchedsMinimized,
                    FrmGridRunnerFloat.InitFrmUnmatchedsMinimized);
      ps.SetBool(Props.InitFrmMatchedsMinimized,
                    FrmGridRunnerFloat.InitFrmMatchedsMinimized);
      ps.SetInt(Props.InitFrmUnmatchedsHeight,
                    FrmGridRunnerFloat.InitFrmUnmatchedsHeight);
      ps.SetInt(Props.InitFrmMatchedsHeight,
                    FrmGridRunnerFloat.InitFrmMatchedsHeight);

      // Saves the current counter. The next load adds 100 to it.
      ps.SetInt("OrdCount", F.COR.CustOrdRef.OrdCount);

      // Persists all values set above in one call; until then they are only held in ps.
      ps.SaveSettings();
    }

    #region Login form

    /// <summary>
    /// Errors are only logged here; unlike the main-form load, nothing is reset and no message is
    /// shown.
    /// </summary>
    public static void LoadSettings(UcPanelLogin pnl,
                    ProgramSettings ps) {
      try {
        // The stored domain must pass ApiEndpoint.IsValidDomain, with ApiEndpoint.DefaultDomain as
        // the default, before FindEndpoint maps it to an endpoint.
        AppData.ApiEndpoint =
                   ApiEndpoint.FindEndpoint(ps.GetString(Props.Login_ApiEndpointDomain,
                   ApiEndpoint.DefaultDomain,
                   it => ApiEndpoint.IsValidDomain(it)));
        pnl.TxtEmailText = ps.GetString(Props.Login_Email, "");
        //Built-In = 0
        if (ps.GetInt(Props.Login_NacinLogovanja, 1) == 0)
          pnl.ChkLogInBuiltInChecked = true;
        // The user name is read only when remembering is on, so a name stored earlier is ignored
        // while the box is clear.
        pnl.ChkRememberUserChecked =
                        ps.GetBool(Props.Login_UcitajUsername, false);
        if (pnl.ChkRememberUserChecked)
          pnl.TxtUserNameText = ps.GetString(Props.Login_UserName);
      }
      catch (Exception ex) {
        Logger.AddToLog(ex, LoggerMsgType.AppMsg);
      }
    }

    /// <summary>
    /// Mirrors the login LoadSettings key for key and ends by persisting with ps.SaveSettings.
    /// Errors are only logged.
    /// </summary>
    public static void SaveSettings(UcPanelLogin pnl,
                    ProgramSettings ps) {
      try {
        // Called before any write, so the login values go under whatever user name
        // UserNameSetDefault selects, not under the user of the main-form settings.
        ps.UserNameSetDefault();
        ps.SetString(Props.Login_ApiEndpointDomain, AppData.ApiEndpoint.Domain);
        ps.SetString(Props.Login_Email, pnl.TxtEmailText);
        // Stores 0 for built-in login and 1 otherwise, the values the load compares against.
        ps.SetInt(Props.Login_NacinLogovanja, pnl.ChkLogInBuiltInChecked ? 0 : 1);
        ps.SetBool(Props.Login_UcitajUsername,
                        pnl.ChkRememberUserChecked);
        // The stored name is replaced only while remembering is on; clearing the box leaves the
        // earlier name in place but unused.
        if (pnl.ChkRememberUserChecked)
          ps.SetString(Props.Login_UserName, pnl.TxtUserNameText);
        ps.SaveSettings();
      }
      catch (Exception ex) {
        Logger.AddToLog(ex, LoggerMsgType.AppMsg);
      }
    }

    #endregion
  }
}
