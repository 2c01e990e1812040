/*
 * Shows a card's active skill and talent grid in the simple layout and opens skill detail popups.
 * setCardInfo resolves the hero's active skill from the card's level record and fills the talent
 * grid; refreshCard resets the window when the card or its actor reference is missing. The active
 * skill button and openCardSkillTip broadcast ON_SELECT_VIEW_SKILL_DETAIL, and while shown the
 * window handles that message by opening, swapping or closing the skill detail node in the UI
 * queue. Unlike the full skill window, a card without level data clears the stored active skill
 * and hides its area.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 卡牌天赋详情UI单例
/// </summary>
public class WCGGGUIWndCardInfoSkillSimple : _AWCGGGUIBasicWnd<WCGGGUIMonoCardInfoSkillSimple>
{
    // 天赋详情
    private WCGGGUIWndCardTalentGrid _m_wTalentSubWnd = null;
    // 主动技能图标
    private WCGGuiWndSprite _m_wActiveSkillIcon = null;

    // 卡牌信息
    private WCGCardInfo _m_ciCardInfo = null;
    // 当前展示的主动技能Ref
    private LANRARIASkillRefObj _m_srActiveSkillRef = null;
    // 当前选中的技能
    private LANRARIASkillRefObj _m_srSelectSkillRef = null;

    //---------------------------------------------------------

    // 单例构造函数
    protected WCGGGUIWndCardInfoSkillSimple() : base(EALUIWndLayer.ADDITION)
    {
    }
    // 单实例
    public static WCGGGUIWndCardInfoSkillSimple instance
    {
        get
        {
            if (_g_instance == null)
                _g_instance = new WCGGGUIWndCardInfoSkillSimple();
            return _g_instance;
        }
    }
    private static WCGGGUIWndCardInfoSkillSimple _g_instance = new WCGGGUIWndCardInfoSkillSimple();

    // 当前展示的主动技能
    public LANRARIASkillRefObj activeSkill
    {
        get
        {
            return _m_srActiveSkillRef;
        }
    }
    //---------------------------------------------------------

    // 窗口mono对象的打包路径,必须重载
    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoCardInfoSkillSimple.assetPath;
        }
    }
    // mono游戏物体名称,必须重载
    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoCardInfoSkillSimple.objName;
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
        // Listening only while shown keeps a hidden window from reacting to skill selections.
        WinMsg.RegisterMsg(WinMsgType.ON_SELECT_VIEW_SKILL_DETAIL, _onViewCardInfoSkillDetail);
    }
    // 隐藏窗口回调虚拟函数
    protected override void _onHideWnd()
    {
        WinMsg.UnregisterMsg(WinMsgType.ON_SELECT_VIEW_SKILL_DETAIL, _onViewCardInfoSkillDetail);
    }
    // 重置窗口数据回调虚拟函数
    protected override void _onReset()
    {
        // Reset releases the icon texture and the grid items; the stored card and skill references
        // are cleared only in _onDiscard.
        if (null != _m_wActiveSkillIcon)
            _m_wActiveSkillIcon.discardTexture();
        if (null != _m_wTalentSubWnd)
            _m_wTalentSubWnd.resetWnd();
    }
    // 销毁窗口数据回调虚拟函数
    protected override void _onDiscard()
    {
        if (null != _m_wActiveSkillIcon)
            _m_wActiveSkillIcon.discard();
        _m_wActiveSkillIcon = null;

        if (null != _m_wTalentSubWnd)
            _m_wTalentSubWnd.discard();
        _m_wTalentSubWnd = null;

        _m_ciCardInfo = null;
        _m_srActiveSkillRef = null;
    }
    // 初始化mono对象完成回调函数
    protected override void _onWndInitDone()
    {
        if (null == wnd)
            return;

        // 初始化界面事件回调
        ALUGUICommon.combineBtnClick(wnd.btnActiveSkill, _onClickActiveSkillBtn);

        // The icon wrapper is built only when the mono provides the image; without it, icon
        // updates are skipped.
        if (null != wnd.imgActiveSkill)
            _m_wActiveSkillIcon = new WCGGuiWndSprite(wnd.imgActiveSkill);

        // 初始化图片
        if (null != wnd.imgActiveSkill)
            _m_wActiveSkillIcon = new WCGGuiWndSprite(wnd.imgActiveSkill);

        // The talent grid is built in CARD_DETAIL mode from the mono's grid component.
        if (null != wnd.monoTalentGrid)
            _m_wTalentSubWnd = new WCGGGUIWndCardTalentGrid(wnd.monoTalentGrid, EWCGGUIActorTalentUIType.CARD_DETAIL);
    }

    //---------------------------------------------------------

    // 刷新数据
    public void refreshCard(WCGCardInfo _cardInfo)
    {
        // A missing card or actor reference resets the window rather than leaving the last card on
        // screen.
        if (null == _cardInfo || null == _cardInfo.actorRef)
        {
            resetWnd();
            return;
        }

        setCardInfo(_cardInfo);
    }

    // 设置卡牌信息数据
    public void setCardInfo(WCGCardInfo _cardInfo)
    {
        // The active skill is handled before the grid is shown and given the actor level and card
        // level.
        _m_ciCardInfo = _cardInfo;

        if (null == _m_ciCardInfo)
            return;

        _showActiveSkillIcon();

        if (_m_wTalentSubWnd != null)
        {
            _m_wTalentSubWnd.showWnd();
            _m_wTalentSubWnd.setItemsList(_cardInfo.actorLevel, _cardInfo.cardLevel);
        }
    }

    // 显示主动技能的图标
    private void _showActiveSkillIcon()
    {
        // With no level data the stored active skill is cleared and its area hidden, so the button
        // handler and openCardSkillTip find no active skill afterwards.
        if (null == _m_ciCardInfo || null == _m_ciCardInfo.actorLevel)
        {
            _m_srActiveSkillRef = null;
            ALUGUICommon.setGameObjEnable(wnd.activeSkill, false);
            return;
        }

        // 英雄才有主动技能
        if (_m_ciCardInfo.actorRef.actor_type == EWCGActorType.HERO)
        {
            ALUGUICommon.setGameObjEnable(wnd.activeSkill, true);
            // The lookup uses the level record's activeSkillId; a null result hides the area
            // enabled just above.
            _m_srActiveSkillRef = WCGSingleton<WCGRefCoreMgr>.instance.skillMap
                .getRef(_m_ciCardInfo.actorLevel.activeSkillId);
            ALUGUICommon.setGameObjEnable(wnd.activeSkill, !(null == _m_srActiveSkillRef));

            // The texture and translated name are set only when both the skill row and the icon
            // wrapper exist.
            if (null != _m_srActiveSkillRef && null != _m_wActiveSkillIcon)
            {
                _m_wActiveSkillIcon.showWnd();

                _m_wActiveSkillIcon.setTexture(_m_srActiveSkillRef.icon);

                ALUGUICommon.setLabelTxt(wnd.txtActiveSkill,
                    WCGSingleton<WCGTextTranslate>.instance.getLanguage(_m_srActiveSkillRef.name));
            }
        }
        else
        {
            // Non-hero actors have their active-skill area hidden.
            ALUGUICommon.setGameObjEnable(wnd.activeSkill, false);
        }
    }

    //---------------------------------------------------------------

    // 详细资料面板关闭
    private void _onClickCloseBtn(GameObject _go)
    {
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
    }

    //---------------------------------------------------------------

    //点击主动技能按钮
    private void _onClickActiveSkillBtn(GameObject _go)
    {
        // Without a card or an active skill, nothing is sent. The button's screen position comes
        // from the full-canvas camera so the popup can anchor to it.
        if (null == _m_ciCardInfo || null == _m_srActiveSkillRef)
            return;

        // 人物详情的Panel ScreenPos
        Vector2 _screenPos = RectTransformUtility.WorldToScreenPoint(
                WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,
                wnd.btnActiveSkill.transform.position);
        // The handler unboxes these in this order as long, int, skill ref and Vector2, so the
        // types must stay exactly these.
        WinMsg.SendMsg(WinMsgType.ON_SELECT_VIEW_SKILL_DETAIL,
            _m_ciCardInfo.cardId, _m_ciCardInfo.cardLevel,
            _m_srActiveSkillRef, _screenPos);
    }

    public void openCardSkillTip(long _cardId, long _skillRefId)
    {
        // A tip request for a card other than the one shown is ignored.
        if (_m_ciCardInfo == null || _m_ciCardInfo.cardId != _cardId)
            return;

        // The active skill id opens the tip through the button path; any other id is handed to the
        // talent grid.
        if (_m_srActiveSkillRef != null && _m_srActiveSkillRef.id == _skillRefId)
        {
            _onClickActiveSkillBtn(null);
            return;
        }

        if (_m_wTalentSubWnd == null)
            return;
        _m_wTalentSubWnd.openCardSkillTip(_skillRefId);
    }

    // 查看卡牌技能详情(回调)
    private void _onViewCardInfoSkillDetail(params object[] _objs)
    {
        // Fixed argument positions; a short or mistyped array throws here.
        long _cardId = (long)_objs[0];
        int _cardLevel = (int)_objs[1];
        LANRARIASkillRefObj _skillRef = (LANRARIASkillRefObj)_objs[2];
        Vector2 _pos = (Vector2)_objs[3];

        // 如果点击当前同一个被选中的SKill
        if (object.ReferenceEquals(_m_srSelectSkillRef, _skillRef))
        {
            // Re-selecting the same skill toggles its detail: close and clear if open, reopen and
            // keep it selected if not.
            if (WCGGGUIWndCardSkillDetail.instance.isShow)
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
                _m_srSelectSkillRef = null;
            }
            else
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(
                        new WCGGUIWndQueueCardSkillDetailNode(_cardId, _cardLevel, _skillRef, _pos));
                _m_srSelectSkillRef = _skillRef;
            }
        }
        else
        {
            // For a new skill, any open detail is closed first, so switching skills replaces the
            // popup instead of stacking a second one.
            if (WCGGGUIWndCardSkillDetail.instance.isShow)
            {
                WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEsc();
            }
            WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(
                new WCGGUIWndQueueCardSkillDetailNode(_cardId, _cardLevel, _skillRef, _pos));
            _m_srSelectSkillRef = _skillRef;
        }
    }
}
