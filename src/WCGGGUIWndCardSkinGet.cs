/*
 * Shows obtained card skins one at a time from a queue. showWnd with a skin appends an entry and,
 * if nothing has been shown yet, displays the head of the queue. _initShow fills the name and
 * remaining time, opens the window with _realShowAnim as callback and loads the skin's body actor.
 * _realShowAnim plays the quality animation and removes the displayed entry. Each confirm click
 * shows the next queued skin, and an already empty queue forces a UI rollback for the skin-get
 * scene node.
 */
using UnityEngine;
using System.Collections.Generic;


public class WCGGGUIWndCardSkinGet : _AWCGGGUIBasicWnd<WCGGGUIMonoCardSkinGet>
{
    public WCGGGUIWndCardSkinGet() : base(GarvaFen.EALUIWndLayer.ADDITION) { }

    //----

    public static WCGGGUIWndCardSkinGet instance
    {
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndCardSkinGet();
            return _g_instance;
        }
    }

    //----

    protected override string _monoAssetPath
    {
        get { return WCGGGUIMonoCardSkinGet.assetPath; }
    }
    protected override string _monoObjName
    {
        get { return WCGGGUIMonoCardSkinGet.objName; }
    }
    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onDiscard()
    {
        if (_m_bodyActorLoadInfo != null)
        {
            _m_bodyActorLoadInfo.discard();
        }
        _m_bodyActorLoadInfo = null;
        if (_m_lCardInfoList != null)
        {
            _m_lCardInfoList.Clear();
        }
        _m_lCardInfoList = null;
    }
    protected override void _onHideWnd() { }
    protected override void _onReset() 
    {
        if (_m_lCardInfoList != null)
        {
            _m_lCardInfoList.Clear();
        }
    }
    protected override void _onShowWnd() { }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }
        _m_lCardInfoList = new List<WCGCardSkinGetShowInfo>();
        _m_bIsShow = false;

        GarvaFen.ALUGUICommon.combineBtnClick(wnd.comfirmBtn, _onComfirmBtnClick);
    }

    public void showWnd(WCGCardSkinInfo _cardInfo)
    {
        // A null skin adds no entry, but the show step below still runs on whatever is already
        // queued.
        WCGCardSkinGetShowInfo cardInfo = setData(_cardInfo);
        if (cardInfo != null && _m_lCardInfoList != null)
        {
            _m_lCardInfoList.Add(cardInfo);
        }
        // Once the first skin is displayed, further skins only queue up and wait for the confirm
        // button.
        if (!_m_bIsShow)
        {
            _initShow();
        }
    }

    private WCGCardSkinGetShowInfo setData(WCGCardSkinInfo _cardInfo)
    {
        if (_cardInfo == null)
        {
            return null;
        }

        return new WCGCardSkinGetShowInfo()
        {
            skinID = _cardInfo.SkinId,
            SkinInfo = WCGSingleton<WCGRefCoreMgr>.instance.skinMap.getRef(_cardInfo.SkinId),
        };
    }

    private void _initShow()
    {
        if (_m_lCardInfoList == null || _m_lCardInfoList.Count == 0)
        {
            return;
        }
        // The head entry stays in the list until _realShowAnim removes it.
        _m_aCurShowCardInfo = _m_lCardInfoList[0];
        if (_m_aCurShowCardInfo != null)
        {
            if (_m_aCurShowCardInfo.SkinInfo != null)
            {
                GarvaFen.ALUGUICommon.setLabelTxt(
                    wnd.nameText,
                    WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_aCurShowCardInfo.SkinInfo.name));
                // A default_use_time of -1 hides the remaining-time row; any other value is shown
                // after conversion by SecondsToTime_Two.
                GarvaFen.ALUGUICommon.setGameObjEnable(
                    wnd.remainTimeGoRoot,
                    _m_aCurShowCardInfo.SkinInfo.default_use_time == -1 ? false : true);
                if (_m_aCurShowCardInfo.SkinInfo.default_use_time != -1)
                {
                    GarvaFen.ALUGUICommon.setLabelTxt(
                        wnd.timeText,
                        LANRARIATimeUtil.SecondsToTime_Two(_m_aCurShowCardInfo.SkinInfo.default_use_time));
                }
            }
            showWnd(_realShowAnim);
            _showBodyActorObj(_m_aCurShowCardInfo.SkinInfo);
            _m_bIsShow = true;
        }
    }

    private void _realShowAnim()
    {
        // Without skin data nothing is animated, but the entry is still removed so the queue can
        // move on.
        if (_m_aCurShowCardInfo == null || _m_aCurShowCardInfo.SkinInfo == null)
        {
            if (_m_aCurShowCardInfo != null && _m_lCardInfoList != null)
                _m_lCardInfoList.Remove(_m_aCurShowCardInfo);
            return;
        }
        if (wnd != null && wnd.anim != null)
        {
            string animName = wnd.getQualityAnimName(_m_aCurShowCardInfo.SkinInfo.skin_quality);
            wnd.anim.Play(animName);
        }
        // The entry is removed from the list even when no view or animator is available.
        _m_lCardInfoList.Remove(_m_aCurShowCardInfo);
    }

    //-----------------
    // 加载Body

    private void _showBodyActorObj(WCGSkinRefObj _skinRef)
    {
        // The same ref reuses the loaded actor and only shows it again; a different ref discards
        // the old actor before loading the new one.
        if (_m_bodyActorLoadInfo == null)
        {
            _loadBodyActorObj(_skinRef);
        }
        else if (_m_bodyActorLoadInfo.skinRef != _skinRef)
        {
            _m_bodyActorLoadInfo.discard();
            _loadBodyActorObj(_skinRef);
        }
        else if (_m_bodyActorLoadInfo.wnd != null)
        {
            _m_bodyActorLoadInfo.wnd.showWnd();
        }
    }
    private void _loadBodyActorObj(WCGSkinRefObj _skinRef)
    {
        if (_skinRef == null)
        {
            return;
        }

        _m_bodyActorLoadInfo = new WCGGGUIBodyActorLoadInfo(_skinRef, wnd.actorBodyPos, wnd.actor_body_order_in_layer);
        _m_bodyActorLoadInfo.load(() =>
        {
            // The window is checked again because the load can complete without creating it.
            if (_m_bodyActorLoadInfo.wnd == null)
            {
                Debug.LogError("_m_bodyActorLoadInfo.wnd load fail!");
                return;
            }
            _m_bodyActorLoadInfo.wnd.showWnd();
        });
    }
    //-----------------
    // 回调

    private void _onComfirmBtnClick(GameObject _go)
    {
        if (_m_lCardInfoList == null || _m_lCardInfoList.Count == 0)
        {
            // An empty queue means every skin has been shown, so the scene node is rolled back;
            // the _initShow that follows then returns at once.
            WCGSingleton<WCGGUIQueueMgr>.instance.ForceDoUIRollBackByEscByType(typeof(WCGGGUIAddSceneCardSkinGetNode));
        }
        _initShow();
    }

    //-----------------

    private List<WCGCardSkinGetShowInfo> _m_lCardInfoList;
    private WCGGGUIBodyActorLoadInfo _m_bodyActorLoadInfo;
    private bool _m_bIsShow;
    private WCGCardSkinGetShowInfo _m_aCurShowCardInfo;

    // 缓存

    private static WCGGGUIWndCardSkinGet _g_instance = new WCGGGUIWndCardSkinGet();
}
