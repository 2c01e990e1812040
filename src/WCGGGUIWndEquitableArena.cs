/*
 * Drives the equitable arena screen as one shared window. Once its layout object has loaded,
 * _onWndInitDone wraps each child layout that exists in a sub-window (resource counters, arena
 * grid, detail panel, fight confirmation, share panel) and wires the rule and return buttons. Each
 * show refreshes these from WCGEquitableArenaMgr and WCGPlayerResourceMgr, then subscribes to
 * resource changes and two tutorial messages; each hide removes the same subscriptions. The fight
 * confirmation is reached through WCGGUIQueueMgr: beginChanllengeConfirm queues a node, while
 * showBeginChanllengeConfrim and hideBeginChanllengeConfrim show or hide the panel itself. Reset
 * and discard walk the same sub-windows, and discard also drops the references.
 */
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;
using UnityEngine.EventSystems;

public class WCGGGUIWndEquitableArena : _AWCGGGUIBasicWnd<WCGGGUIMonoEquitableArena>
{
    public WCGGGUIWndEquitableArena() : base(EALUIWndLayer.NORMAL)
    {
    }

    /// <summary>
    /// Returns the shared window. The static field is already created when the type initialises, so
    /// the null check only creates a new window if _g_instance has been cleared.
    /// </summary>
    public static WCGGGUIWndEquitableArena instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndEquitableArena();
            }

            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoEquitableArena.assetPath; }
    }

    protected override string _monoObjName
    {
        get { return WCGGGUIMonoEquitableArena.objName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// The subscriptions added here must stay matched by the removals in _onHideWnd. Because +=
    /// runs on every show, a second show without a hide in between would add
    /// _onPlayerResCountChange to the event twice.
    /// </summary>
    protected override void _onShowWnd()
    {
        if (_m_wShare != null)
        {
            _m_wShare.showWnd();
        }

        // The refresh runs before the resource subscription, so the counters first show current
        // values and only later changes arrive through _onPlayerResCountChange.
        _refreshAllData();
        //刷新玩家资源
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg += _onPlayerResCountChange;
        WinMsg.RegisterMsg(WinMsgType.OPEN_EQUITABLE_TYPE_DETAIL, _tutorialOpenEquitableDetail);
        WinMsg.RegisterMsg(WinMsgType.BEGIN_FIGHT_EQUITABLE, _tutorialBeginFightEquitable);
    }

    protected override void _onHideWnd()
    {
        WCGSingleton<WCGPlayerResourceMgr>.instance.onResourceCountChg -= _onPlayerResCountChange;
        WinMsg.UnregisterMsg(WinMsgType.OPEN_EQUITABLE_TYPE_DETAIL, _tutorialOpenEquitableDetail);
        WinMsg.UnregisterMsg(WinMsgType.BEGIN_FIGHT_EQUITABLE, _tutorialBeginFightEquitable);
    }

    protected override void _onReset()
    {
        if (_m_wPlayerResList != null)
        {
            for (int i = 0; i < _m_wPlayerResList.Count; i++)
            {
                _m_wPlayerResList[i].resetWnd();
            }
        }

        if (_m_wEquitableArenaGrid != null)
        {
            _m_wEquitableArenaGrid.resetWnd();
        }

        if (_m_wEquitableDetail != null)
        {
            _m_wEquitableDetail.resetWnd();
        }

        if (_m_wEquitableConfirmFight != null)
        {
            _m_wEquitableConfirmFight.resetWnd();
        }

        if (_m_wShare != null)
        {
            _m_wShare.resetWnd();
        }
    }

    /// <summary>
    /// Unlike _onReset, discard also nulls each reference and empties the resource list, so the
    /// sub-windows have to be rebuilt by _onWndInitDone before this window can be used again.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wShare != null)
        {
            _m_wShare.discard();
        }

        _m_wShare = null;
        if (_m_wPlayerResList != null)
        {
            for (int i = 0; i < _m_wPlayerResList.Count; i++)
            {
                _m_wPlayerResList[i].discard();
            }

            _m_wPlayerResList.Clear();
        }

        if (_m_wEquitableArenaGrid != null)
        {
            _m_wEquitableArenaGrid.discard();
        }

        _m_wEquitableArenaGrid = null;

        if (_m_wEquitableDetail != null)
        {
            _m_wEquitableDetail.discard();
        }

        _m_wEquitableDetail = null;

        if (_m_wEquitableConfirmFight != null)
        {
            _m_wEquitableConfirmFight.discard();
        }

        _m_wEquitableConfirmFight = null;
    }

    /// <summary>
    /// Each sub-window is built only when its layout object exists, so the fields can stay null.
    /// The detail and confirm panels start hidden until init or showBeginChanllengeConfrim fills
    /// and shows them.
    /// </summary>
    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        // The list is created before the layout's counter list is checked, so _showPlayerRes and
        // _onPlayerResCountChange can iterate it even when the layout has no counters.
        _m_wPlayerResList = new List<WCGGGUIWndCommonPlayerResItem>();

        if (wnd.monoResList != null)
        {
            for (int i = 0; i < wnd.monoResList.Count; i++)
            {
                _m_wPlayerResList.Add(new WCGGGUIWndCommonPlayerResItem(wnd.monoResList[i]));
            }
        }

        //规则按钮
        if ((wnd.monoRuleButton != null) && (wnd.monoRuleButton.btnRule != null))
        {
            // The lambda reads title_key and contetn_key when the button is clicked, not when it
            // is wired. The rule popup is added to the UI queue rather than shown directly.
            ALUGUICommon.combineBtnClick(wnd.monoRuleButton.btnRule,
                (go) => { WCGGUIQueueMgr.instance.AddNode(new WCGGUIAddQueueRuleNode(wnd.monoRuleButton.title_key, wnd.monoRuleButton.contetn_key));});
        }

        if (wnd.equitableArenaGridMono != null)
        {
            _m_wEquitableArenaGrid = new WCGGGUIWndEquitableArenaGrid(wnd.equitableArenaGridMono);
        }

        if (wnd.equitableArenaDetailMono != null)
        {
            _m_wEquitableDetail = new WCGGGUIWndEquitableArenaDetail(wnd.equitableArenaDetailMono);
            _m_wEquitableDetail.hideWnd();
        }

        if (wnd.equitableArenaConfirmFightMono != null)
        {
            _m_wEquitableConfirmFight = new WCGGGUIWndEquitableArenaConfirmFight(wnd.equitableArenaConfirmFightMono);
            _m_wEquitableConfirmFight.hideWnd();
        }

        ALUGUICommon.combineBtnClick(wnd.returnBtn, _onReturnBtnClick);

        if (null != wnd.share)
        {
            _m_wShare = new WCGGGUIWndCommonShare(wnd.share);
        }
    }

    /// <summary>
    /// The arguments are reordered for the share panel: the image path, given first here, is passed
    /// fourth. The call does nothing if no share layout was found.
    /// </summary>
    public void setShareMsg(string _localImagePath, string _title = "", string _content = "", string _shareUrl = "")
    {
        if (_m_wShare != null)
        {
            _m_wShare.setShareMsg(_title, _content, _shareUrl, _localImagePath, null);
        }
    }

    public void setContineBtnScale(float _scale)
    {
        if (_m_wEquitableDetail == null)
        {
            return;
        }

        _m_wEquitableDetail.setContineBtnScale(_scale);
    }

    private void _onReturnBtnClick(GameObject _go)
    {
        //点击了返回按钮
        _ATWCGBasicUIScene<WCGGUISceneMain>.instance.executeBackAction();
    }

    /// <summary>
    /// Only queues a confirm node and shows nothing itself. If no confirm panel was built it
    /// returns early, so no node is queued.
    /// </summary>
    public void beginChanllengeConfirm(WCGEquitableArenaInfo _info)
    {
        if (_m_wEquitableConfirmFight == null)
        {
            return;
        }

        WCGGUIWndQueueEquitableConfirmFightNode node = new WCGGUIWndQueueEquitableConfirmFightNode(_info);

        WCGGUIQueueMgr.instance.AddNode(node);
    }

    public void showBeginChanllengeConfrim(WCGEquitableArenaInfo _info)
    {
        if (_m_wEquitableConfirmFight != null)
        {
            // Passing true makes init call showWnd after it has filled the panel.
            _m_wEquitableConfirmFight.init(_info, true);
        }
    }

    public void hideBeginChanllengeConfrim()
    {
        if (_m_wEquitableConfirmFight != null)
        {
            _m_wEquitableConfirmFight.hideWnd();
        }
    }

    /// <summary>
    /// Closes the confirmation before filling the detail panel, so the two panels are not left open
    /// together. Null info leaves both panels untouched.
    /// </summary>
    public void enterEquitableArenaDetail(WCGEquitableArenaInfo _info)
    {
        if (_m_wEquitableDetail == null
            || _info == null)
        {
            return;
        }

        hideBeginChanllengeConfrim();
        _m_wEquitableDetail.init(_info);
    }

    /// <summary>
    /// The grid gets the manager's full arena list and the detail panel gets its current arena. The
    /// confirm panel is hidden on every refresh, so a reopened screen starts without it.
    /// </summary>
    private void _refreshAllData()
    {
        if (_m_wEquitableArenaGrid != null)
        {
            _m_wEquitableArenaGrid.initGrid(WCGSingleton<WCGEquitableArenaMgr>.instance.EquitableArenaInfoList);
        }

        if (_m_wEquitableDetail != null)
        {
            _m_wEquitableDetail.init(WCGSingleton<WCGEquitableArenaMgr>.instance.CurEquitableArenaInfo);
        }

        hideBeginChanllengeConfrim();
        _showPlayerRes();
    }

    private void _showPlayerRes()
    {
        WCGGGUIWndCommonPlayerResItem playerRes = null;
        // Sets each counter to the manager's current value for that counter's resource type.
        for (int i = 0; i < _m_wPlayerResList.Count; i++)
        {
            playerRes = _m_wPlayerResList[i];
            playerRes.setItem(WCGSingleton<WCGPlayerResourceMgr>.instance.getValue(playerRes.resType));
        }
    }

    /// <summary>
    /// Updates only the first counter whose resType matches _type and sets it to _nowValue;
    /// _srcValue is not used. For example, a change of one currency from 100 to 80 sets its counter
    /// to 80 and ends the search.
    /// </summary>
    private void _onPlayerResCountChange(EWCGCurrency _type, long _srcValue, long _nowValue)
    {
        WCGGGUIWndCommonPlayerResItem playerRes = null;
        for (int i = 0; i < _m_wPlayerResList.Count; i++)
        {
            playerRes = _m_wPlayerResList[i];
            if (playerRes == null)
            {
                continue;
            }

            if (playerRes.resType == _type)
            {
                playerRes.setItem(_nowValue);
                break;
            }
        }
    }

    /// <summary>
    /// Handles a tutorial message. _objs[0] is cast to EWCGEquitableArenaType, and the matching
    /// arena info opens the confirmation through the queue. A type with no info does nothing.
    /// </summary>
    private void _tutorialOpenEquitableDetail(params object[] _objs)
    {
        WCGEquitableArenaInfo info = WCGSingleton<WCGEquitableArenaMgr>.instance.getCorrectEAInfo((EWCGEquitableArenaType) _objs[0]);
        if (info == null)
        {
            return;
        }

        beginChanllengeConfirm(info);
    }

    /// <summary>
    /// Handles a tutorial message by sending the open request for the arena type in _objs[0]
    /// directly. This skips both the confirmation and its cost check.
    /// </summary>
    private void _tutorialBeginFightEquitable(params object[] _objs)
    {
        WCGSingleton<WCGEquitableArenaMgr>.instance.reqOpenEquitableArena((EWCGEquitableArenaType)_objs[0]);
    } 

    public void hideDetail()
    {
        if (_m_wEquitableDetail != null)
        {
            _m_wEquitableDetail.hideWnd();
        }
    }

    /// <summary>
    /// Created eagerly, so instance returns this object without taking the lazy branch.
    /// </summary>
    private static WCGGGUIWndEquitableArena _g_instance = new WCGGGUIWndEquitableArena();

    private List<WCGGGUIWndCommonPlayerResItem> _m_wPlayerResList = null;

    private WCGGGUIWndEquitableArenaGrid _m_wEquitableArenaGrid = null;

    private WCGGGUIWndEquitableArenaDetail _m_wEquitableDetail = null;

    private WCGGGUIWndEquitableArenaConfirmFight _m_wEquitableConfirmFight = null;

    private WCGGGUIWndCommonShare _m_wShare = null;
}
