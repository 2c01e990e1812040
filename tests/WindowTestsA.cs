/*
 * Checks lobby window rules against the game's shared singletons; each fact starts the engine loop
 * and clears or restores the shared state it touches. The avatar-frame fact swaps the frame
 * reference map for one read from a patched bundle and puts it back in finally. The client-data
 * fact counts messages sent through the shared message dealer. The picking-grid and guarded-button
 * facts build their objects in code and drive them with taps and frames.
 */
using System.Collections.Generic;
using System.IO;
using GarvaFen;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules of the common window parts that the lobby jobs rest on: the avatar frames follow the
/// server's unlocked list and run out, the client data the server keeps waits for its answer and
/// is saved back, a picking grid keeps the needed number of picks, and a guarded button answers a
/// quick double tap once.
/// </summary>
[Collection("EngineLoop")]
public class WindowTestsA
{
    /// <summary>
    /// Builds one server entry pairing a frame id with its remaining seconds.
    /// </summary>
    static Common.Common_IconBgk _unlocked(long _id, int _leftTimeS)
    {
        Common.Common_IconBgk iconBgk = new Common.Common_IconBgk();
        iconBgk.setIconBgk(_id);
        iconBgk.setLeftTimeS(_leftTimeS);
        return iconBgk;
    }

    [Fact]
    public void AvatarFramesFollowTheUnlockedListHideLockedHiddenOnesAndRunOut()
    {
        GameRun.startMain();
        // Four frames with sortIds 30, 10, 20 and 40: frame 1 is free, frames 2 and 3 cost item 7,
        // and frames 3 and 4 carry disable_cannot_see.
        GameRun.writePatch(Path.Combine(Application.persistentDataPath, "wcg_uia_test"), ("refdata/game_refdata.unity3d",
            "{ \"icon_bgk\": { \"type\": \"WCGSOIconBgkRefSet\", \"fields\": { \"refList\": ["
            + "{ \"id\": 1, \"isFree\": true, \"sortId\": 30 },"
            + "{ \"id\": 2, \"sortId\": 10, \"unlockCostList\": [ { \"uniform_item_id\": 7, \"num\": 100 } ] },"
            + "{ \"id\": 3, \"sortId\": 20, \"disable_cannot_see\": true, \"unlockCostList\": [ { \"uniform_item_id\": 7, \"num\": 200 } ] },"
            + "{ \"id\": 4, \"sortId\": 40, \"disable_cannot_see\": true } ] } } }"));

        WCGRefCoreMgr refCore = WCGSingleton<WCGRefCoreMgr>.instance;
        WCGBaseMapRefCore<WCGSOIconBgkRefObj> gameMap = refCore.iconBgkMap;
        // Keeps the game's map and installs one that reads the test folder; finally restores it so
        // later facts see the original.
        refCore.iconBgkMap = new WCGBaseMapRefCore<WCGSOIconBgkRefObj>(new ALResourceCore("wcg_uia_test"), WCGSOIconBgkRefSet.assetPath, WCGSOIconBgkRefSet.objName);
        WCGIconBgkMgr mgr = WCGSingleton<WCGIconBgkMgr>.instance;
        // The manager is a shared singleton, so it is cleared before and after the fact.
        mgr.clearAll();
        try
        {
            refCore.iconBgkMap.init(null, null);
            // init and one frame let the bundle read finish before the server's list arrives.
            EngineLoop.runFrame(0.02f);

            // Frames 2 and 4 come unlocked from the server, 4 with 60 seconds left.
            mgr.onRetUnlockedIconBgks(new List<Common.Common_IconBgk> { _unlocked(2, 0), _unlocked(4, 60) });
            // In sort order; the hidden frame 3 stays out while locked, the free one is unlocked.
            Assert.Equal(new long[] { 2, 1, 4 }, mgr.getAllIconBgk().ConvertAll(_f => _f.id));
            Assert.True(mgr.getIconBgk(1, false).isUnlock);
            Assert.False(mgr.getIconBgk(3, false).isUnlock);
            // Frame 3 has a cost list while frame 1 is free, so only frame 3 can be bought.
            Assert.True(mgr.getIconBgk(3, false).canUnlockByCosting);
            Assert.False(mgr.getIconBgk(1, false).canUnlockByCosting);
            // Frame 2 arrived with 0 seconds and reports 0 locked time.
            Assert.Equal(0f, mgr.getIconBgk(2, false).lockedTimeSinceStart);

            WCGIconBgk gained = null;
            mgr.unlockDelegate = (WCGIconBgk _f) => gained = _f;
            // Gaining frame 3 passes the manager's own object to unlockDelegate and places 3 by
            // its sortId of 20, between 2 and 1.
            mgr.onGainIconBgk(_unlocked(3, 0));
            Assert.Same(mgr.getIconBgk(3, false), gained);
            Assert.Equal(new long[] { 2, 3, 1, 4 }, mgr.getAllIconBgk().ConvertAll(_f => _f.id));

            // The timed frame runs out after its 60 seconds and leaves the list again.
            EngineLoop.runFrame(61f);
            // Expiry is checked on updateRemainTime after the 61-second frame; frame 4 then locks
            // and, being hidden while locked, leaves the list.
            mgr.getIconBgk(4, false).updateRemainTime();
            Assert.False(mgr.getIconBgk(4, false).isUnlock);
            Assert.Equal(new long[] { 2, 3, 1 }, mgr.getAllIconBgk().ConvertAll(_f => _f.id));
        }
        finally
        {
            mgr.clearAll();
            refCore.iconBgkMap = gameMap;
        }
    }

    [Fact]
    public void ClientDataWaitsForTheServersAnswerAndIsSavedBack()
    {
        GameRun.startMain();
        WCGRemarkSysMgr remarkMgr = WCGSingleton<WCGRemarkSysMgr>.instance;
        remarkMgr.clear();
        // Baseline count, because the message dealer is shared across facts.
        int sentBefore = WCGGSMsgDealer.instance.sendBackMsgCount;
        int doneCount = 0;

        // init sends one query and holds the delegate until the answer arrives.
        remarkMgr.init(EWCGClientDataType.PVE_NEW_CHAPTER_LOCK_CLICK, () => doneCount++);
        // The query is sent; the data counts as missing until the answer.
        Assert.Equal(sentBefore + 1, WCGGSMsgDealer.instance.sendBackMsgCount);
        Assert.Null(remarkMgr.getDataObj(EWCGClientDataType.PVE_NEW_CHAPTER_LOCK_CLICK));

        // An answer of { 1 } sets HasNew and fires the init delegate.
        remarkMgr.initData(EWCGClientDataType.PVE_NEW_CHAPTER_LOCK_CLICK, new byte[] { 1 });
        PVELockClickRemarkInfo info = remarkMgr.getDataObj(EWCGClientDataType.PVE_NEW_CHAPTER_LOCK_CLICK) as PVELockClickRemarkInfo;
        Assert.NotNull(info);
        Assert.True(info.HasNew);
        Assert.Equal(1, doneCount);

        // A second answer reads the data again but does not report init twice.
        remarkMgr.initData(EWCGClientDataType.PVE_NEW_CHAPTER_LOCK_CLICK, new byte[] { 0 });
        Assert.False(info.HasNew);
        Assert.Equal(1, doneCount);

        // Setting the flag sends the data back, which adds one more message.
        info.SetHasNew();
        Assert.Equal(sentBefore + 2, WCGGSMsgDealer.instance.sendBackMsgCount);
        remarkMgr.clear();
    }

    [Fact]
    public void PickingGridKeepsTheNeededNumberOfPicksInOrder()
    {
        GameRun.startMain();
        GameObject gridGo = new GameObject("grid");
        WCGGGUIMonoBagSelectItemGrid gridMono = gridGo.AddComponent<WCGGGUIMonoBagSelectItemGrid>();
        GameObject itemGo = new GameObject("item");
        itemGo.transform.SetParent(gridGo.transform);
        WCGGGUIMonoBagSelectItemGridItem itemMono = itemGo.AddComponent<WCGGGUIMonoBagSelectItemGridItem>();
        // The item template gets a select button and a selected marker as children, which the grid
        // window reads.
        itemMono.btnSelect = new GameObject("btnSelect");
        itemMono.btnSelect.transform.SetParent(itemGo.transform);
        itemMono.goSelected = new GameObject("goSelected");
        itemMono.goSelected.transform.SetParent(itemGo.transform);
        gridMono.itemTemplate = itemMono;

        WCGGGUIWndBagSelectItemGrid grid = new WCGGGUIWndBagSelectItemGrid(gridMono);
        try
        {
            List<LANRARIAGoodsPriceInfoObj> rewards = new List<LANRARIAGoodsPriceInfoObj>();
            for (int i = 0; i < 4; i++)
            {
                LANRARIAGoodsPriceInfoObj reward = new LANRARIAGoodsPriceInfoObj();
                reward.uniform_item_id = 100 + i;
                reward.num = 1;
                rewards.Add(reward);
            }
            // Four rewards with ids 100 to 103, and at most 2 picks.
            grid.refreshWindow(rewards, 2);

            List<WCGGGUIMonoBagSelectItemGridItem> cells = GameRun.shownCells(gridMono);
            Assert.Equal(4, cells.Count);
            Assert.Empty(grid.SelectedIndexList);

            GameRun.tap(cells[0].btnSelect);
            GameRun.tap(cells[2].btnSelect);
            Assert.Equal(new[] { 0, 2 }, grid.SelectedIndexList);
            // With two picked, a third pick replaces the earliest.
            GameRun.tap(cells[3].btnSelect);
            Assert.Equal(new[] { 2, 3 }, grid.SelectedIndexList);
            Assert.False(cells[0].goSelected.activeSelf);
            Assert.True(cells[3].goSelected.activeSelf);
            // A tap on a picked one unpicks it.
            GameRun.tap(cells[2].btnSelect);
            Assert.Equal(new[] { 3 }, grid.SelectedIndexList);
            Assert.False(cells[2].goSelected.activeSelf);
        }
        finally
        {
            // Discarded in finally, so the grid is released even when an assert fails.
            grid.discard();
        }
    }

    [Fact]
    public void GuardedButtonAnswersAQuickDoubleTapOnce()
    {
        GameRun.startMain();
        GameObject btn = new GameObject("btn");
        int clickCount = 0;
        // Taps less than 0.5 seconds apart count once.
        WCGButton button = new WCGButton(btn, () => clickCount++, 0.5f);

        GameRun.tap(btn);
        GameRun.tap(btn);
        Assert.Equal(1, clickCount);

        // After 0.6 seconds the guard interval has passed.
        EngineLoop.runFrame(0.6f);
        GameRun.tap(btn);
        Assert.Equal(2, clickCount);

        // After discard, a tap no longer reaches the delegate.
        button.discard();
        EngineLoop.runFrame(0.6f);
        GameRun.tap(btn);
        Assert.Equal(2, clickCount);
    }
}
