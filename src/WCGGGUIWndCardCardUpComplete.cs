/*
 * Singleton popup on the ADDITION layer that presents a card after an upgrade. showWnd(card) puts
 * the card in a one-entry list. _initShow then takes the head of that list, fills the property
 * grid and the next-level and name labels, opens the window with _realShowAnim as a callback, and
 * loads the card's body model. The callback plays the quality animation and removes the card from
 * the list, so the confirm button then finds the list empty and triggers the UI rollback. The body
 * model is kept between showings and reloaded only when the actor or skin changes.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndCardCardUpComplete : _AWCGGGUIBasicWnd<WCGGGUIMonoCardCardUpComplete>
{
    /// <summary>
    /// The field initializer already creates the instance; the getter below recreates it only if
    /// the field has become null.
    /// </summary>
    private static WCGGGUIWndCardCardUpComplete _g_instance = new WCGGGUIWndCardCardUpComplete();

    /// <summary>
    /// Cards waiting to be shown; _initShow reads index 0 and _realShowAnim removes it.
    /// </summary>
    private List<WCGCardInfo> _m_lCardInfoList;
    private WCGGGUIWndCardPropertyGrid _m_wPropertyGrid;
    /// <summary>
    /// Current body model loader; compared with each new request to decide between reuse and
    /// reload.
    /// </summary>
    private WCGGGUIBodyActorLoadInfo _m_bodyActorLoadInfo;
    private WCGCardInfo _m_aCurShowCardInfo;

    public static WCGGGUIWndCardCardUpComplete instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIWndCardCardUpComplete();
            }
            return _g_instance;
        }
    }

    public WCGGGUIWndCardCardUpComplete()
        : base(EALUIWndLayer.ADDITION)
    {
    }

    protected override string _monoAssetPath { get { return WCGGGUIMonoCardCardUpComplete.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoCardCardUpComplete.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onDiscard()
    {
        if (null != _m_wPropertyGrid)
        {
            _m_wPropertyGrid.discard();
        }
        _m_wPropertyGrid = null;

        if (null != _m_bodyActorLoadInfo)
        {
            _m_bodyActorLoadInfo.discard();
        }
        _m_bodyActorLoadInfo = null;

        if (null != _m_lCardInfoList)
        {
            _m_lCardInfoList.Clear();
        }
        _m_lCardInfoList = null;
    }

    protected override void _onHideWnd()
    {
        
    }

    protected override void _onReset()
    {
        if (null != _m_wPropertyGrid)
        {
            _m_wPropertyGrid.resetWnd();
        }

        if (null != _m_lCardInfoList)
        {
            _m_lCardInfoList.Clear();
        }
    }

    protected override void _onShowWnd()
    {

    }

    protected override void _onWndInitDone()
    {
        if (null == wnd) return;
        _m_lCardInfoList = new List<WCGCardInfo>();

        if (null != wnd.monoPropertyGrid)
        {
            _m_wPropertyGrid = new WCGGGUIWndCardPropertyGrid(wnd.monoPropertyGrid);
        }
        ALUGUICommon.combineBtnClick(wnd.comfirmBtn, _onComfirmBtnClick);
    }


    public void showWnd(WCGCardInfo _cardInfo)
    {
        // A new list replaces any pending cards, so only this card is queued.
        _m_lCardInfoList = new List<WCGCardInfo>();
        _m_lCardInfoList.Add(_cardInfo);
        _initShow();
    }

    private void _initShow()
    {
        if (null == _m_lCardInfoList || _m_lCardInfoList.Count == 0)
        {
            return;
        }
        _m_aCurShowCardInfo = _m_lCardInfoList[0];
        if (null != _m_aCurShowCardInfo)
        {
            
            WCGSkinRefObj skinRef = WCGSingleton<WCGCardSkinMgr>.instance.getSkinRefByActor(_m_aCurShowCardInfo.cardId);
            if (null != _m_wPropertyGrid)
            {
                _m_wPropertyGrid.setUpCardPropertyList(_m_aCurShowCardInfo);
            }
            // Shows the level after the upgrade: a card whose cardLevelUIShow is 4 reads as level
            // 5.
            ALUGUICommon.setLabelTxt(wnd.LevelText, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*Level", _m_aCurShowCardInfo.cardLevelUIShow + 1));
            if (null != _m_aCurShowCardInfo.actorRef)
            {
                // A skin's name takes precedence over the actor's name.
                ALUGUICommon.setLabelTxt(wnd.nameText, null == skinRef ? 
                    WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_aCurShowCardInfo.actorRef.name) : 
                    WCGSingleton<WCGTextTranslate>.instance.getLanguage(skinRef.name));
            }
            // The card stays in the list until the _realShowAnim callback removes it.
            showWnd(_realShowAnim);
            _showBodyActorObj(_m_aCurShowCardInfo.actorRef, skinRef);
        }
    }

    private void _realShowAnim()
    {
        if (null == _m_aCurShowCardInfo || null == _m_aCurShowCardInfo.actorRef) return;
        if (wnd != null && wnd.anim != null)
        {
            // The mono maps the actor quality to the animation name.
            string animName = wnd.getQualityAnimName(_m_aCurShowCardInfo.actorRef.quality);
            wnd.anim.Play(animName);
        }
        // Trace: showWnd(A) gives [A]; after this line the list is [], so the next confirm click
        // rolls back instead of showing A again.
        _m_lCardInfoList.Remove(_m_aCurShowCardInfo);
    }

    private void _realShowBodyObj(WCGActorRefObj _actorRef, WCGSkinRefObj _skin)
    {
        // Without a skin, the base actor model is loaded instead.
        if (null == _skin)
        {
            _loadBodyActorObj(_actorRef);
            return;
        }
        _loadBodyActorObj(_skin);
    }

    private void _showBodyActorObj(WCGActorRefObj _actorRef, WCGSkinRefObj _skin)
    {
        if (null == _m_bodyActorLoadInfo)
        {
            _realShowBodyObj(_actorRef, _skin);
        }
        else
        {
            // When the same actor and skin objects are requested (compared with ==), the loaded
            // model is only shown again; otherwise the old loader is discarded before a new one is
            // built.
            if (_m_bodyActorLoadInfo.actorRef == _actorRef && _m_bodyActorLoadInfo.skinRef == _skin)
            {
                if (null != _m_bodyActorLoadInfo.wnd)
                {
                    _m_bodyActorLoadInfo.wnd.showWnd();
                }
            }
            else
            {
                _m_bodyActorLoadInfo.discard();
                _realShowBodyObj(_actorRef, _skin);
            }
        }
    }

    private void _loadBodyActorObj(WCGActorRefObj _actorRef)
    {
        // A null actor loads nothing.
        if (null == _actorRef) return;
        _m_bodyActorLoadInfo = new WCGGGUIBodyActorLoadInfo(_actorRef, wnd.actorBodyPos, wnd.actor_body_order_in_layer);
        _m_bodyActorLoadInfo.load(
            () => 
            {
                // The callback reads the field when loading finishes, and it logs an error instead
                // of showing when no window was produced.
                if (null == _m_bodyActorLoadInfo.wnd)
                {
                    Debug.LogError("_m_bodyActorLoadInfo.wnd load fail!");
                    return;
                }
                _m_bodyActorLoadInfo.wnd.showWnd();
            }
            );
    }

    private void _loadBodyActorObj(WCGSkinRefObj _skinRef)
    {
        if (null == _skinRef) return;
        _m_bodyActorLoadInfo = new WCGGGUIBodyActorLoadInfo(_skinRef, wnd.actorBodyPos, wnd.actor_body_order_in_layer);
        _m_bodyActorLoadInfo.load(
            () =>
            {
                if (null == _m_bodyActorLoadInfo.wnd)
                {
                    Debug.LogError("_m_bodyActorLoadInfo.wnd load fail!");
                    return;
                }
                _m_bodyActorLoadInfo.wnd.showWnd();
            }
            );
    }


    private void _onComfirmBtnClick(GameObject _go)
    {
        // An empty list means the queued card has already been shown, so the press triggers the UI
        // queue's escape rollback; the _initShow that follows then returns at once.
        if (null == _m_lCardInfoList || _m_lCardInfoList.Count == 0)
        {
            WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
        }
        _initShow();
    }
}
