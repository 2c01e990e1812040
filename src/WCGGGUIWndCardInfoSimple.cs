/*
 * Shows a simplified card detail window. setCardInfo stores the card, fills the name label and the
 * base-info sub-window, tints the quality-coloured controls, then asks ShowBodyActorObj for the
 * card's default body model. The body model lives in one load-info object: it is reused and
 * re-shown when the requested actor and skin match, and discarded and rebuilt when they differ.
 * The base-info sub-window and the close-button handler are created in _onWndInitDone, so card
 * data applied before the mono object exists only updates parts that have a live wnd.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 卡牌详情UI单例
/// </summary>
public class WCGGGUIWndCardInfoSimple : _AWCGGGUIBasicWnd<WCGGGUIMonoCardInfoSimple>
{
    // 英雄Body对象加载信息
    private WCGGGUIBodyActorLoadInfo _m_bodyActorLoadInfo = null;
    // 基本属性UI
    private WCGGGUIWndCardBaseInfo _m_wCardBaseInfoWnd = null;

    // 卡牌信息
    private WCGCardInfo _m_ciCardInfo = null;

    //---------------------------------------------------------

    // 单例构造函数
    protected WCGGGUIWndCardInfoSimple() : base(EALUIWndLayer.ADDITION)
    {
    }
    // 单实例
    public static WCGGGUIWndCardInfoSimple instance
    {
        // Recreates the instance lazily if the static field has been set to null; otherwise the
        // field initialiser has already built it when the type was first used.
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndCardInfoSimple();
            return _g_instance;
        }
    }
    private static WCGGGUIWndCardInfoSimple _g_instance = new WCGGGUIWndCardInfoSimple();

    //---------------------------------------------------------

    // 窗口mono对象的打包路径,必须重载
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoCardInfoSimple.assetPath;
        }
    }
    // mono游戏物体名称,必须重载
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoCardInfoSimple.objName;
        }
    }
    // 场景资源核心库,必须重载
    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }
    // 显示窗口回调虚拟函数
    protected override void _onShowWnd()
    {
    }
    // 隐藏窗口回调虚拟函数
    protected override void _onHideWnd()
    {
    }
    // 重置窗口数据回调虚拟函数
    protected override void _onReset()
    {
        // Reset only clears the base-info sub-window; the loaded body model and the stored card
        // stay until _onDiscard.
        if (null != _m_wCardBaseInfoWnd)
            _m_wCardBaseInfoWnd.resetWnd();
    }
    // 销毁窗口数据回调虚拟函数
    protected override void _onDiscard()
    {
        // The body load info is discarded and nulled so a later ShowBodyActorObj takes the
        // fresh-load branch instead of reusing a disposed object.
        if (null != _m_bodyActorLoadInfo)
            _m_bodyActorLoadInfo.discard();
        _m_bodyActorLoadInfo = null;

        if (null != _m_wCardBaseInfoWnd)
            _m_wCardBaseInfoWnd.discard();
        _m_wCardBaseInfoWnd = null;
    }
    // 初始化mono对象完成回调函数
    protected override void _onWndInitDone()
    {
        // A null wnd means the mono object is not available; no sub-window is created, and later
        // setters skip the UI work that needs it.
        if (null == wnd)
            return;

        // 初始化基本属性窗口部件
        if (null != wnd.monoCardBaseInfo)
            _m_wCardBaseInfoWnd = new WCGGGUIWndCardBaseInfo(wnd.monoCardBaseInfo);

        // 初始化界面事件回调
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
    }

    //---------------------------------------------------------

    // 设置卡牌信息数据
    public void setCardInfo(WCGCardInfo _cardInfo)
    {
        // The card is stored even when null, which clears the stored reference; the early return
        // then leaves the current UI as it was.
        _m_ciCardInfo = _cardInfo;

        if (null == _m_ciCardInfo)
            return;

        // The name label is only set when the window mono object exists.
        if (null != wnd)
            ALUGUICommon.setLabelTxt(wnd.txtName,
                _m_ciCardInfo.actorRef.getName());

        // The hero flag given to the base-info window is true only for actors of type HERO;
        // needShowProList from the mono decides whether the property list appears.
        if (null != wnd && null != _m_wCardBaseInfoWnd)
            _m_wCardBaseInfoWnd.setCardBaseInfo(_cardInfo, _cardInfo.actorRef.actor_type == EWCGActorType.HERO, wnd.needShowProList);

        _showCardQualityColor();
        // Passing null asks for the default body, so setting a card re-shows the current model or
        // reloads the unskinned one.
        ShowBodyActorObj(null);
    }
    // 显示卡牌的品质颜色
    private void _showCardQualityColor()
    {
        // The colour comes from the quality reference table, keyed by the actor's quality enum
        // cast to int; a missing row leaves the colours unchanged.
        if (null == _m_ciCardInfo || null == wnd || null == wnd.qualityColorControlList)
            return;

        WCGActorQualityRefObj actorQualityRef = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)_m_ciCardInfo.actorRef.quality);
        if (null == actorQualityRef)
            return;

        ALUGUICommon.setUIObjColor(wnd.qualityColorControlList, actorQualityRef.color);
    }
    //---------------------------------------------------------
    // 加载卡牌bodyActor对象
    public void ShowBodyActorObj(WCGSkinRefObj _skinRef)
    {
        // Example flow: with no load info and a skin, it loads by skin; called again for the same
        // actor and the same skin object, it only re-shows the existing window; a different actor
        // or skin discards and reloads.
        if (null == _m_ciCardInfo)
            return;

        // 没有初始化，直接加载
        if (null == _m_bodyActorLoadInfo)
        {
            // 不读取皮肤,读取默认actorBody
            if (null == _skinRef)
                _loadBodyActorDefualt();
            else
                _loadBodyActorBySkin(_skinRef);
        }
        else
        {
            // 如果有皮肤,优先读取皮肤
            if (null != _skinRef)
            {
                // Both comparisons are by reference, so a skin object with equal content but a
                // different instance still causes a reload.
                if (_m_bodyActorLoadInfo.actorRef != _m_ciCardInfo.actorRef
                    || _m_bodyActorLoadInfo.skinRef != _skinRef)
                {
                    _m_bodyActorLoadInfo.discard();
                    _loadBodyActorBySkin(_skinRef);
                }
                else
                {
                    if (null != _m_bodyActorLoadInfo.wnd)
                        _m_bodyActorLoadInfo.wnd.showWnd();
                }
            }
            else
            {
                // 当前CardInfo没有Actor数据,则直接 显示默认
                if (null != _m_ciCardInfo)
                {
                    // 发生卸载,重新加载默认本体
                    if (_m_bodyActorLoadInfo.actorRef != _m_ciCardInfo.actorRef)
                    {
                        // Reaching here means another card's actor was loaded, so the old model is
                        // discarded before the default body replaces the field.
                        _m_bodyActorLoadInfo.discard();
                        _loadBodyActorDefualt();
                    }
                    else
                    {
                        if (null != _m_bodyActorLoadInfo.wnd)
                            _m_bodyActorLoadInfo.wnd.showWnd();
                    }
                }
            }
        }
    }
    // 按皮肤加载
    private void _loadBodyActorBySkin(WCGSkinRefObj _skinRef)
    {
        if (null == _skinRef || null == wnd)
            return;

        // Position and sorting order come from the mono's body anchor. The callback reads the
        // field rather than a local, so it shows whichever load info is current when loading
        // finishes.
        _m_bodyActorLoadInfo = new WCGGGUIBodyActorLoadInfo(_skinRef, wnd.actorBodyPos, wnd.actor_body_order_in_layer);
        _m_bodyActorLoadInfo.load(() =>
        {
            // 加载好模型后显示
            if (null == _m_bodyActorLoadInfo.wnd)
            {
                // A load that completes without a window is logged and nothing is shown.
                Debug.LogError("_m_bodyActorLoadInfo.wnd load fail!");
                return;
            }

            _m_bodyActorLoadInfo.wnd.showWnd();
        });
    }
    // 穿默认的皮肤(制服)
    private void _loadBodyActorDefualt()
    {
        if (null == _m_ciCardInfo || null == wnd)
            return;

        // Same flow as the skin path, but keyed by the card's actor reference, which loads its
        // default body.
        _m_bodyActorLoadInfo = new WCGGGUIBodyActorLoadInfo(_m_ciCardInfo.actorRef, wnd.actorBodyPos, wnd.actor_body_order_in_layer);
        _m_bodyActorLoadInfo.load(() =>
        {
            // 加载好模型后显示
            if (null == _m_bodyActorLoadInfo.wnd)
            {
                Debug.LogError("_m_bodyActorLoadInfo.wnd load fail!");
                return;
            }

            _m_bodyActorLoadInfo.wnd.showWnd();
        });
    }
    //---------------------------------------------------------

    // 点击关闭按钮
    private void _onClickCloseBtn(GameObject _go)
    {
        // Closing goes through the UI queue, naming the WCGGGUIAddQueueCardInfoSimple node type,
        // rather than hiding the window directly.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGGUIAddQueueCardInfoSimple));
    }

    // 点击升级列表
    private void _onClickUpQueueDetailBtn(GameObject _go)
    {
        // Opens the card upgrade queue through the card info manager.
        WCGSingleton<WCGCardInfoMgr>.instance.showCardUpGradeQueue();
    }

    //---------------------------------------------------------
}
