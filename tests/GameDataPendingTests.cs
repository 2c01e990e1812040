using System;
using System.Collections.Generic;
using System.IO;
using GarvaFen;
using UnityEngine;
using Xunit;

/// <summary>
/// Game data through the real classes: a table loaded from its data set, the partial sort the AI
/// targeting rests on, and the resource update finishing only when every core has.
/// </summary>
[Collection("EngineLoop")]
public class GameDataPendingTests
{
    [Fact]
    public void TableLoadsItsRowsByIdAndInOrderFromTheDataSet()
    {
        GameRun.startMain();
        GameRun.writePatch(Path.Combine(Application.persistentDataPath, "wcg_data_test"), ("refdata/game_refdata.unity3d",
            "{ \"version_up_reward\": { \"type\": \"WCGSOVersionUpRewardRefSet\", \"fields\": { \"refList\": ["
            + "{ \"id\": 3, \"div_num\": 100 }, null, { \"id\": 1, \"div_num\": 10 }, { \"id\": 3, \"div_num\": 1000 } ] } } }"));
        ALResourceCore core = new ALResourceCore("wcg_data_test");

        WCGBaseMapRefCore<WCGVersionUpRewardRefObj> map = new WCGBaseMapRefCore<WCGVersionUpRewardRefObj>(core, WCGSOVersionUpRewardRefSet.assetPath, WCGSOVersionUpRewardRefSet.objName);
        WCGBaseListRefCore<WCGVersionUpRewardRefObj> list = new WCGBaseListRefCore<WCGVersionUpRewardRefObj>(core, WCGSOVersionUpRewardRefSet.assetPath, WCGSOVersionUpRewardRefSet.objName);
        WCGBaseMapRefCore<WCGVersionUpRewardRefObj> missing = new WCGBaseMapRefCore<WCGVersionUpRewardRefObj>(core, WCGSOVersionUpRewardRefSet.assetPath, "no_such_table");
        int doneCount = 0;
        Type failedType = null;
        map.init(() => doneCount++, _type => failedType = _type);
        list.init(() => doneCount++, _type => failedType = _type);
        missing.init(() => doneCount++, _type => failedType = _type);
        Assert.Equal(0, doneCount);

        EngineLoop.runFrame(0.02f);
        // The missing table reports its row type and is not counted done.
        Assert.Equal(2, doneCount);
        Assert.Equal(typeof(WCGVersionUpRewardRefObj), failedType);
        // The null row is left out; of two rows with id 3 the later wins.
        Assert.Equal(1000, map.getRef(3).div_num);
        Assert.Null(map.getRef(2));
        Assert.Equal(new long[] { 100, 10, 1000 }, map.makeNewAllRefList().ConvertAll(_row => _row.div_num));
        Assert.Equal(new long[] { 3, 1, 3 }, list.refList.ConvertAll(_row => _row.id));
    }

    [Fact]
    public void TargetSortPutsTheSmallestFirstInOrderAndKeepsTheRest()
    {
        List<int> targets = new List<int> { 5, 3, 9, 1, 3, 7 };
        WCGCommon.sortAscList(targets, (int _a, int _b) => _a.CompareTo(_b), 2);
        Assert.Equal(new[] { 1, 3, 5, 9, 3, 7 }, targets);

        WCGCommon.sortAscList(targets, (int _a, int _b) => _a.CompareTo(_b));
        Assert.Equal(new[] { 1, 3, 3, 5, 7, 9 }, targets);
    }

    [Fact]
    public void ResourceUpdateEndsOnceStartedAndEveryCoreIsDone()
    {
        // The update's progress is logged with the client's version, which the boot's main camera
        // holds.
        using (GameRun.start(false))
        {
            WCGSingleton<WCGGame>.instance.Init();
            WCGResUpdateMonitor monitor = new WCGResUpdateMonitor();
            long shownTotal = -1;
            int allDone = 0;
            monitor.setProcessDelegate((_loaded, _unzip, _total, _downloading) => shownTotal = _total, () => allDone++);
            WCGResUpdateMonitor.WCGResUpdateCoreInfo area = monitor.regCoreInfo(EWCGMivitoPHPEventIndex.V2_AREA_RES_UPDATE_PROCESS_10, EWCGMivitoPHPEventIndex.V2_AREA_RES_UPDATE_DONE);
            WCGResUpdateMonitor.WCGResUpdateCoreInfo game = monitor.regCoreInfo(EWCGMivitoPHPEventIndex.V2_GAME_RES_UPDATE_PROCESS_10, EWCGMivitoPHPEventIndex.V2_GAME_RES_UPDATE_DONE);

            // The area core has nothing to fetch; the game core has 2000 bytes.
            area.onDownloadDone();
            int started = 0;
            game.setTotalSize(2000);
            game.setDealFunc(() => started++);
            Assert.Equal(2000, monitor.calTotalSize());
            Assert.Equal(0, allDone);

            monitor.startDownload();
            Assert.Equal(1, started);
            game.onDownloadingProcess(1000, 500, 2000, true);
            Assert.Equal(2000, shownTotal);
            Assert.Equal(0, allDone);

            game.onDownloadDone();
            Assert.Equal(1, allDone);
        }
    }
}
