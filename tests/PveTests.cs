using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The story chapter screen's rule: after the server confirms entering a level, the current
/// chapter is that level's chapter, and the previous and next chapter buttons walk the race's
/// chapters without leaving it; a level picked on the map reaches the detail panel. The manager
/// is inited after login, when every table is in and InitGeneral has taken the general row.
/// </summary>
[Collection("EngineLoop")]
public class PveTests
{
    [Fact]
    public void EnteredLevelMakesItsChapterCurrentAndChapterButtonsStayInTheRace()
    {
        GameRun.startMain();

        // Race 1 has chapters 1 and 2 with one level each; a patch of the data set holds them.
        string folder = WCGGameResCore.instance._patchInfo.patchLocalFullPath;
        GameRun.writePatch(folder, ("refdata/game_refdata.unity3d",
            "{ \"pve_chapter\": { \"type\": \"WCGSOPVEChapterRefSet\", \"fields\": { \"refList\": ["
            + "{ \"id\": 2, \"race_id\": 1, \"unlock_condition\": null }, { \"id\": 1, \"race_id\": 1, \"unlock_condition\": null } ] } },"
            + " \"pve_level\": { \"type\": \"WCGSOPVELevelRefSet\", \"fields\": { \"refList\": ["
            + "{ \"id\": 11, \"chapter_id\": 1, \"unlock_condition\": null }, { \"id\": 21, \"chapter_id\": 2, \"unlock_condition\": null } ] } },"
            + " \"general\": { \"type\": \"WCGSOGeneralRefSet\", \"fields\": { \"refList\": [ { \"pveLevelMaxStar\": 3 } ] } } }"));
        try
        {
            WCGGameResCore.instance.init(null);
            WCGSingleton<WCGRefCoreMgr>.instance.pveChapterMap.init(null, null);
            WCGSingleton<WCGRefCoreMgr>.instance.pveLevelMap.init(null, null);
            WCGSingleton<WCGRefCoreMgr>.instance.generalMap.init(null, null);
            EngineLoop.runFrame(0.02f);
            WCGSingleton<WCGRefCoreMgr>.instance.general = WCGSingleton<WCGRefCoreMgr>.instance.generalMap.getRef(WCGSOGeneralRefSet.generalId);

            WCGPVEInfoMgr mgr = WCGSingleton<WCGPVEInfoMgr>.instance;
            mgr.clear();
            mgr.init();
            mgr.onRetEnterPVELevel(11);

            Assert.Equal(1, mgr.curChapterInfo.chapterId);
            Assert.True(mgr.CurChaperIsFirst());
            Assert.False(mgr.CurChaperIsLast());
            Assert.Equal(2, mgr.nextChapterInfo.chapterId);

            mgr.ChgToNextChaper(1);
            Assert.Equal(2, mgr.curChapterInfo.chapterId);
            Assert.True(mgr.CurChaperIsLast());
            // Past the last chapter, and before the first, the chapter stays.
            mgr.ChgToNextChaper(2);
            Assert.Equal(2, mgr.curChapterInfo.chapterId);
            mgr.ChgToLastChaper(2);
            mgr.ChgToLastChaper(1);
            Assert.Equal(1, mgr.curChapterInfo.chapterId);

            // Opening the screen with no target shows the newest chapter: none passed, so chapter 1.
            mgr.ChgToNextChaper(1);
            mgr.RefreshCurChaper(null);
            Assert.Equal(1, mgr.curChapterInfo.chapterId);

            WCGPVELevelInfo shown = null;
            Action<WCGPVELevelInfo> onShow = _level => shown = _level;
            mgr.PVEFightLevelChg += onShow;
            mgr.showLevelDetail(99);
            Assert.Null(shown);
            mgr.showLevelDetail(21);
            mgr.PVEFightLevelChg -= onShow;
            Assert.Equal(21, shown.levelId);
            Assert.Equal(WCGPVEFightLevelState.CHALLENGE, shown.state);
        }
        finally
        {
            File.Delete(Path.Combine(folder, "patch_version.json"));
            WCGGameResCore.instance.init(null);
            WCGSingleton<WCGPVEInfoMgr>.instance.clear();
            WCGSingleton<WCGRefCoreMgr>.instance.general = null;
        }
    }
}
