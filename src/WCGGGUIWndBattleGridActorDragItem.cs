/*
 * Shows a floating copy of an actor card that follows the pointer while it is dragged on the
 * battle grid, together with that card's production state. initDragState shows the window, scales
 * up the drag visuals and binds a CardProduce through setItem, which loads the icon and refreshes
 * the progress bar, pending-production pips and arms count. initPos then pins the image under the
 * pointer, setWndPos moves and scales it as the drag goes on, and reset hides it again. After init
 * it listens to the self team's production and back-to-city events, moves those handlers when the
 * self group changes, and removes them on discard.
 */
using UnityEngine;
using System;
using GarvaFen;

public class WCGGGUIWndBattleGridActorDragItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoBattleGridActorDragItem>, _IBattleGridDragItemMove
{

    private WCGGuiWndTexture _m_twImgWnd = null;
    private WCGActorCardMgr.CardProduce _m_cpCardProduce = null;
    private WCGActorRefObj _m_arActorRef = null;
    /// <summary>
    /// Captured in _onWndInitDone so the arms count label can go back to its first color after
    /// _refreshArmNum has turned it red at zero.
    /// </summary>
    private Color _m_cTxtOrigColor;
    private WCGBattleTeam _m_btTeam = null;

    /// <summary>
    /// Set on the first back-to-city event and cleared by the next-frame task, so several events in
    /// one frame play the recycle animation once.
    /// </summary>
    private bool _m_bIsBackCityDoneTrigger = false;
    /// <summary>
    /// Mirrors whether produceProcessGo is scaled up, so its scale is only touched when
    /// ViewProduceCount crosses zero.
    /// </summary>
    private bool _m_bIsProduceProcessShow = false;

    private Vector2 _m_vBeginPos = Vector2.zero;            // 记录一开始的吸附位置
    private Vector2 _m_vDragStartPos = Vector2.zero;        // 记录一开始的拖拽位置
    /// <summary>
    /// Grab point measured from the rect's center, because initPos subtracts half the width and
    /// height from the raw local point.
    /// </summary>
    private Vector2 _m_vDragItemLocalPos = Vector2.zero;    // 记录一开始拖拽选中的 item 上的位置

    //---------------------------------------------------------------------

    public WCGGGUIWndBattleGridActorDragItem(WCGGGUIMonoBattleGridActorDragItem _wnd) : base(_wnd)
    {

    }

    //---------------------------------------------------------------------

    protected override void _onShowWnd()
    {

    }

    protected override void _onHideWnd()
    {

    }

    /// <summary>
    /// Does the same hiding as reset(), scaling the drag visuals to 0 and moving back to the local
    /// origin, and also drops the icon texture.
    /// </summary>
    protected override void _onReset()
    {
        if (null != _m_twImgWnd)
        {
            _m_twImgWnd.discardTexture();
        }

        ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag, 0.0f);
        go.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Unsubscribes from the same team captured at init or by the last group change; if this is
    /// skipped, discarded windows keep receiving team events.
    /// </summary>
    protected override void _onDiscard()
    {
        if (null != _m_twImgWnd)
        {
            _m_twImgWnd.discard();
        }

        _m_twImgWnd = null;

        if (null != _AWCGGStageBattle.instance)
        {
            _AWCGGStageBattle.instance.BattleMgr.onSelfGroupChg -= _onSelfGroupChgChange;
        }

        if (null != _m_btTeam)
        {
            _m_btTeam.CardMgr.onProductStateChg -= _onProductStateChg;
            _m_btTeam.CardMgr.onProductDone -= _onProductDone;
            _m_btTeam.onBackToCityDone -= _onBackToCityDone;
        }
        _m_btTeam = null;
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        if (null != wnd.rImagIcon)
        {
            _m_twImgWnd = new WCGGuiWndTexture(wnd.rImagIcon);
        }

        if (null != wnd.txtArmsNum)
        {
            _m_cTxtOrigColor = wnd.txtArmsNum.color;
        }

        if (null != _AWCGGStageBattle.instance)
        {
            _AWCGGStageBattle.instance.BattleMgr.onSelfGroupChg += _onSelfGroupChgChange;
        }

        _m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        if (null != _m_btTeam)
        {
            _m_btTeam.CardMgr.onProductStateChg += _onProductStateChg;
            _m_btTeam.CardMgr.onProductDone += _onProductDone;
            _m_btTeam.onBackToCityDone += _onBackToCityDone;
        }

        // A reused window starts with the progress object counted as hidden and no recycle
        // animation pending.
        _m_bIsBackCityDoneTrigger = false;
        _m_bIsProduceProcessShow = false;
    }

    /// <summary>
    /// The card and its actor ref are stored first; if either is null, the icon and counters are
    /// left as they were.
    /// </summary>
    public void setItem(WCGActorCardMgr.CardProduce _cardProduce)
    {
        _m_cpCardProduce = _cardProduce;
        _m_arActorRef = _cardProduce.ActorData;
        if (null == _m_cpCardProduce || null == _m_arActorRef)
        {
            return;
        }

        if (null != _m_twImgWnd)
        {
            _m_twImgWnd.setTexture(_cardProduce.ActorData.icon);
            _m_twImgWnd.showWnd();
        }

        refreshProduceInfo();
    }

    /// <summary>
    /// Does nothing while hidden or unbound, so event handlers can call it at any time.
    /// </summary>
    public void refreshProduceInfo()
    {
        if (null == wnd || false == isShow)
        {
            return;
        }

        if (null == _m_cpCardProduce)
        {
            return;
        }

        if (null != wnd.produceProcessGo)
        {
            // Example: ViewProduceCount goes 0 to 2, so the object is shown once; staying at 2
            // changes nothing; dropping to 0 hides it.
            if (_m_cpCardProduce.ViewProduceCount > 0 && false == _m_bIsProduceProcessShow)
            {
                _m_bIsProduceProcessShow = true;
                ALUGUICommon.setUIObjScale(wnd.produceProcessGo, 1.0f);
            }
            else if (_m_cpCardProduce.ViewProduceCount <= 0 && true == _m_bIsProduceProcessShow)
            {
                _m_bIsProduceProcessShow = false;
                ALUGUICommon.setUIObjScale(wnd.produceProcessGo, 0.0f);
            }
        }

        _refreshProduceProgress();
        _showPendingProduceCount(_m_cpCardProduce.ViewProduceCount);
        _refreshArmNum();
    }

    private void _refreshProduceProgress()
    {
        if (null == wnd || null == _m_cpCardProduce)
        {
            Debug.LogError("_m_cpCardProduce null");
            return;
        }

        // 没有条件就不显示生产进度
        if (null == _m_cpCardProduce.ConditionActor)
        {
            ALUGUICommon.setSliderTransScale(wnd.sldProgress, 0.0f);
            return;
        }
        // produceRate is passed straight to the slider scaling helper.
        ALUGUICommon.setSliderTransScale(wnd.sldProgress, _m_cpCardProduce.produceRate);
    }

    private void _refreshArmNum()
    {
        if (null == wnd || null == _m_cpCardProduce)
        {
            return;
        }

        // The count is formatted through the translation lookup rather than a plain number.
        ALUGUICommon.setLabelTxt(wnd.txtArmsNum, WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*XNum", _m_cpCardProduce.ViewHaveCount));
        // Any count of zero or less turns the label red.
        ALUGUICommon.setUIObjColor(wnd.txtArmsNum, _m_cpCardProduce.ViewHaveCount > 0 ? _m_cTxtOrigColor : Color.red);

        // Graying applies only at exactly zero, while the red color above also covers negative
        // counts.
        _setItemGrayWhenArmZero(_m_cpCardProduce.ViewHaveCount == 0);
    }

    private void _showPendingProduceCount(int _count)
    {
        if (null == wnd)
        {
            return;
        }

        // Negative counts clamp to 0, so every pip is hidden and the overflow marker stays off.
        if (_count < 0)
        {
            _count = 0;
        }

        if (null != wnd.pendingProduceTipList)
        {
            // Example: with 5 pips and a count of 3, pips 0 to 2 show and 3 to 4 hide; with a
            // count of 7, all 5 show and the overflow marker turns on.
            for (int i = 0; i < _count; ++i)
            {
                if (i >= wnd.pendingProduceTipList.Count)
                {
                    break;
                }
                ALUGUICommon.setUIObjScale(wnd.pendingProduceTipList[i], 1.0f);
            }

            if (_count < wnd.pendingProduceTipList.Count)
            {
                for (int i = _count; i < wnd.pendingProduceTipList.Count; ++i)
                {
                    ALUGUICommon.setUIObjScale(wnd.pendingProduceTipList[i], 0.0f);
                }
            }
        }

        // With no pip list, any positive count shows the overflow marker.
        ALUGUICommon.setUIObjScale(wnd.pendingProduceTooMuch, _count > (null == wnd.pendingProduceTipList ? 0 : wnd.pendingProduceTipList.Count) ? 1.0f : 0.0f);
    }

    private void _setItemGrayWhenArmZero(bool _gray)
    {
        if (null == wnd)
        {
            return;
        }

        if (_gray)
        {
            for (int i = 0; i < wnd.armCountZeroGrayList.Count; ++i)
            {
                WCGGameCommonInfo.grayImage(wnd.armCountZeroGrayList[i]);
            }
        }
        else
        {
            for (int i = 0; i < wnd.armCountZeroGrayList.Count; ++i)
            {
                WCGGameCommonInfo.disgrayImage(wnd.armCountZeroGrayList[i]);
            }
        }
    }

    /// <summary>
    /// Moves the three event handlers from the previous self team to the current one.
    /// </summary>
    private void _onSelfGroupChgChange()
    {
        if (null != _m_btTeam)
        {
            _m_btTeam.CardMgr.onProductStateChg -= _onProductStateChg;
            _m_btTeam.CardMgr.onProductDone -= _onProductDone;
            _m_btTeam.onBackToCityDone -= _onBackToCityDone;
        }

        _m_btTeam = _AWCGGStageBattle.instance.BattleMgr.SelfTeam;
        if (null != _m_btTeam)
        {
            _m_btTeam.CardMgr.onProductStateChg += _onProductStateChg;
            _m_btTeam.CardMgr.onProductDone += _onProductDone;
            _m_btTeam.onBackToCityDone += _onBackToCityDone;
        }
    }

    /// <summary>
    /// The check reads the event's card, but refreshProduceInfo redraws the card bound through
    /// setItem. The actor is deselected in the battle bar when there is no condition actor, in
    /// which case nothing is redrawn, or when the real count is 0 or less after the redraw.
    /// </summary>
    private void _onProductStateChg(WCGActorCardMgr.CardProduce _produce)
    {
        if (null == _produce.ConditionActor)
        {
            WCGGGUIWndBattleBar.instance.disSelectActor(_produce.ActorData);
            return;
        }

        refreshProduceInfo();
        if (_produce.RealHaveCount <= 0)
        {
            WCGGGUIWndBattleBar.instance.disSelectActor(_produce.ActorData);
            return;
        }
    }

    private void _onProductDone(WCGActorCardMgr.CardProduce _produce)
    {
        // The effect object is enabled here and is not disabled anywhere in this class.
        playerAnimation("produce_done");
        ALUGUICommon.setGameObjEnable(wnd.doneProduceSfxGo, true);
    }

    /// <summary>
    /// The actor id is not consulted, so a return of any actor triggers the animation.
    /// </summary>
    protected void _onBackToCityDone(long _actorId)
    {
        if (_m_bIsBackCityDoneTrigger)
        {
            return;
        }

        _m_bIsBackCityDoneTrigger = true;

        // The flag clears inside the task, so only events that arrive after the task runs can
        // queue another one.
        ALMonoTaskMgr.instance.addNextFrameTask(ALCommonActionMonoTask.createCommonActionTask(() =>
        {
            _m_bIsBackCityDoneTrigger = false;
            // 播放回收动画
            playerAnimation("recyle_done");
        }));
    }

    private void playerAnimation(string _animName)
    {
        if (null == wnd || null == wnd.anim)
        {
            return;
        }

        wnd.anim.Play(_animName);
    }

    //---------------------------------------------------------------------

    private Vector2 _screenPosToLocalPos(Vector2 _screenPos, RectTransform _rectTs)
    {
        Vector2 locPos;
        // Converts the screen point into the rect's local space, using the full canvas camera.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(_rectTs, _screenPos, WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera, out locPos);

        return locPos;
    }

    //---------------------------------------------------------------------

    public void initDragState(_IBattleGridDragItem _dragItem)
    {
        if (null == _dragItem || false == (_dragItem is WCGGGUIWndBattleGridActorItem))
        {
            return;
        }

        WCGGGUIWndBattleGridActorItem item = _dragItem as WCGGGUIWndBattleGridActorItem;

        showWnd();

        if (null != wnd)
        {
            ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag, 1.0f);
        }

        setItem(item.cardProduce);
    }

    /// <summary>
    /// Example: a 100x100 rect with a grab point of (80,60) stores (30,10) as the item offset. The
    /// begin position is the current anchored position plus the pointer's local point plus half the
    /// size.
    /// </summary>
    public void initPos(Vector2 _screenPos, Vector2 _initScreenPos, Vector2 _dragPointLocalPos)
    {
        if (null == wnd)
        {
            return;
        }

        // 记录起始拖拽的点
        _m_vDragStartPos = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector(_initScreenPos);

        // 记录在拖拽的 item 上位置
        _m_vDragItemLocalPos = _dragPointLocalPos - new Vector2(rectTransform.rect.width * 0.5f, rectTransform.rect.height * 0.5f);

        // 把拖拽图片定住
        _m_vBeginPos = rectTransform.anchoredPosition + _screenPosToLocalPos(_screenPos, rectTransform) + 
            new Vector2(rectTransform.rect.width * 0.5f, rectTransform.rect.height * 0.5f);
        ALUGUICommon.setUIPos(rectTransform, _m_vBeginPos);
    }

    public void setWndPos(float _scale, Vector2 _screenPos)
    {
        if (null == wnd)
        {
            return;
        }

        // The pointer position goes through the same swapUIVector conversion as the drag start in
        // initPos, so the two can be subtracted.
        Vector2 dragScreenPos = WCGSingleton<WCGGame>.instance.mainCamera.swapUIVector(_screenPos);

        ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag, _scale);
        // 算出在 item 上的相对坐标
        Vector2 si = _m_vDragItemLocalPos * (1.0f - _scale);
        
        // At scale 1 the offset term is zero. At scale 1.5 with an offset of (30,10), it adds
        // (-15,-5). A pointer that moved from (200,300) to (250,320) adds (50,20).
        ALUGUICommon.setUIPos(rectTransform, _m_vBeginPos + si + (dragScreenPos - _m_vDragStartPos));
    }

    /// <summary>
    /// Changes only the size of the drag visuals and leaves the position alone.
    /// </summary>
    public void setWndScale(float _scale)
    {
        if (null == wnd)
        {
            return;
        }

        ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag, _scale);
    }

    /// <summary>
    /// Hides the visuals by scale, not through hideWnd, and keeps the texture loaded.
    /// </summary>
    public void reset()
    {
        if (null == wnd)
        {
            return;
        }

        ALUGUICommon.setUIObjScale(wnd.scaleListWhenDrag, 0.0f);
        go.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Only the progress slider is updated here; the pips and arms count change only through
    /// refreshProduceInfo.
    /// </summary>
    public void refresh()
    {
        if (null == wnd || false == isShow)
        {
            return;
        }

        _refreshProduceProgress();
    }

    /// <summary>
    /// Gives the drag interface the window's rect, for example for hit tests or positioning.
    /// </summary>
    public RectTransform wndRect
    {
        get
        {
            return rectTransform;
        }
    }
}
