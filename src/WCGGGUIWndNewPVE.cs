/*
 * Drives the main PVE screen. Once the window's mono is loaded, each non-null race slot becomes a
 * race item wrapper kept in a list, and the not-open slots and the back button get click handlers.
 * Every show then refills those wrappers from the PVE info manager by matching race ids. The same
 * race id lookup gates opening a chapter, which hands the race and chapter to the scene location
 * manager and pushes the chapter queue node. Discarding releases every wrapper and drops the list,
 * so lookups find nothing until _onWndInitDone runs again.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

/*
 * Description:新PVE主界面
 * */

public class WCGGGUIWndNewPVE : _AWCGGGUIBasicWnd<WCGGGUIMonoNewPVE>
{
    /// <summary>
    /// Lazily created singleton; the instance getter builds it on first access.
    /// </summary>
    static WCGGGUIWndNewPVE _g_instance = null;
    /// <summary>
    /// One wrapper per non-null race slot of the mono, in slot order; null before _onWndInitDone
    /// and after discard.
    /// </summary>
    List<WCGGGUIWndNewPVERaceItem> _m_lRaceItemList = null;

    public static WCGGGUIWndNewPVE instance
    {
        get
        {
            if(_g_instance == null)
            {
                _g_instance = new WCGGGUIWndNewPVE();
            }
            return _g_instance;
        }
    }

    public WCGGGUIWndNewPVE() : base(GarvaFen.EALUIWndLayer.NORMAL)
    {
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoNewPVE.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoNewPVE.objName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onDiscard()
    {
        if(_m_lRaceItemList != null)
        {
            for(int i = 0; i < _m_lRaceItemList.Count; ++i)
            {
                if(_m_lRaceItemList[i] == null)
                {
                    continue;
                }
                // Each wrapper is discarded before the list is cleared so it can release what it
                // holds.
                _m_lRaceItemList[i].discard();
            }

            _m_lRaceItemList.Clear();
            _m_lRaceItemList = null;
        }
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
    }

    protected override void _onShowWnd()
    {
        // Race items are refreshed on every show, so race data that changed while the window was
        // hidden is picked up.
        init();
    }

    protected override void _onWndInitDone()
    {
        if(wnd == null)
        {
            return;
        }

        // A reused list is cleared rather than appended to, so running init again does not
        // duplicate wrappers.
        if(_m_lRaceItemList != null)
        {
            _m_lRaceItemList.Clear();
        }
        else
        {
            _m_lRaceItemList = new List<WCGGGUIWndNewPVERaceItem>();
        }

        if(wnd.raceItemList != null)
        {
            WCGGGUIWndNewPVERaceItem raceItemWnd = null;
            for(int i = 0; i < wnd.raceItemList.Count; ++i)
            {
                if(wnd.raceItemList[i] == null)
                {
                    continue;
                }
                raceItemWnd = new WCGGGUIWndNewPVERaceItem(wnd.raceItemList[i]);
                _m_lRaceItemList.Add(raceItemWnd);
            }
        }

        // 处理没开放的壮态(在mSheet界面NOT_Open下的)
        if(wnd.notOpenItemList != null)
        {
            for(int i = 0; i < wnd.notOpenItemList.Count; ++i)
            {
                if(wnd.notOpenItemList[i] == null)
                {
                    continue;
                }

                // Every not-open slot shares one handler, which only shows a "coming soon" style
                // tip.
                ALUGUICommon.combineBtnClick(wnd.notOpenItemList[i], _clickNotOpenItem);
            }

        }
        ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickReturn);
    }

    //初始化
    public void init()
    {
        // Races with no matching slot are skipped; for example, with slots for race ids 1 and 2,
        // race info with id 3 updates nothing.
        List<WCGPVERaceInfo> raceList = WCGSingleton<WCGPVEInfoMgr>.instance.getRaceInfoList();
        if(raceList == null)
        {
            return;
        }
        WCGGGUIWndNewPVERaceItem raceItemWnd = null;
        WCGPVERaceInfo raceInfo = null;
        for(int i = 0; i < raceList.Count; ++i)
        {
            raceInfo = raceList[i];
            if(raceInfo == null)
            {
                continue;
            }
            raceItemWnd = _getItem(raceList[i].raceId);
            if(raceItemWnd == null)
            {
                continue;
            }
            raceItemWnd.setItem(raceInfo);
        }
    }

    //没有开放
    void _clickNotOpenItem(GameObject _btn)
    {
        string tTip = WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*look_forward_to_opening");
        WCGGGUIWndCenterTips.instance.showTextInfo(tTip);
    }

    //返回按钮
    void _onClickReturn(GameObject _btn)
    {
        // Going back rolls the UI queue back by the main reuse node type rather than hiding this
        // window directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGUIWndQueueMainReuseNode));
    }

    /// <summary>
    /// Linear search that returns the first wrapper whose raceId equals the given id, or null when
    /// the list is missing or nothing matches.
    /// </summary>
    WCGGGUIWndNewPVERaceItem _getItem(long _raceId)
    {
        if(_m_lRaceItemList == null)
        {
            return null;
        }

        WCGGGUIWndNewPVERaceItem raceItem = null;
        for(int i = 0; i < _m_lRaceItemList.Count; ++i)
        {
            if(_m_lRaceItemList[i] == null)
            {
                continue;
            }

            if(_m_lRaceItemList[i].raceId == _raceId)
            {
                raceItem = _m_lRaceItemList[i];
                break;
            }
        }

        return raceItem;
    }

    /// <summary>
    /// Any miss (no slot for the race, unknown race, unknown chapter) returns with no side effects.
    /// The chapter window's init reads race and chapter from the location manager, so the location
    /// is set before the chapter node is pushed.
    /// </summary>
    public void _openRacePveChapter(long _raceId, long _chapterId)
    {
        if(_getItem(_raceId) == null)
        {
            return;
        }

        WCGPVERaceInfo race = WCGSingleton<WCGPVEInfoMgr>.instance.getPVERaceInfo(_raceId);
        if (race == null)
        {
            return;
        }
        WCGPVEChapterInfo newestChapter = race.getChaperInfo(_chapterId);
        if (newestChapter == null)
        {
            return;
        }
        WCGSingleton<PveAddSceneLocationMgr>.instance.onEnterChapterFromMain(race, newestChapter);
        WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIAddQueueNewPVEChapterNode());
    }

}
