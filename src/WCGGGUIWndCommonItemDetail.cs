/*
 * Shows a popup that describes one item beside the slot that asked for it, through a single shared
 * instance. SetData fills in the name and description, or a reward grid for box items. It places
 * the popup on whichever side of the slot lies away from the screen edge, stores a close callback
 * and shows the window. Showing starts a per-frame task that closes the popup when the operate
 * button is pressed. CloseWnd runs the stored callback once and removes the popup's node from the
 * UI queue.
 */
using UnityEngine;

using GarvaFen;
using LitJson;
using Common;

public class WCGGGUIWndCommonItemDetail : _AWCGGGUIBasicWnd<WCGGGUIMonoCommonItemDetail>
{
    /// <summary>
    /// Created eagerly; the getter recreates it only if this field has become null.
    /// </summary>
    private static WCGGGUIWndCommonItemDetail _g_instance = new WCGGGUIWndCommonItemDetail();

    private WCGGGUIWndShopBoxGoodsRandomGrid _m_wItemGrid = null;

    /// <summary>
    /// Callback of the slot that currently owns the popup. It runs once, when the popup closes or
    /// passes to another slot.
    /// </summary>
    private System.Action _m_acOnClickHide = null;

    protected WCGGGUIWndCommonItemDetail() : base(EALUIWndLayer.ADDITION) { }
    public static WCGGGUIWndCommonItemDetail instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndCommonItemDetail();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath { get { return WCGGGUIMonoCommonItemDetail.assetPath; } }
    protected override string _monoObjName { get { return WCGGGUIMonoCommonItemDetail.objName; } }
    protected override ALResourceCore _resourceCore { get { return WCGGameResCore.instance; } }

    protected override void _onShowWnd()
    {
        // Close handling starts with a task queued for the next frame rather than the current one.
        ALMonoTaskMgr.instance.addNextFrameTask(new WCGMonoTaskCommonItemDetailClick());
    }

    protected override void _onHideWnd()
    {
    }

    protected override void _onReset()
    {
        if (_m_wItemGrid != null)
        {
            _m_wItemGrid.resetWnd();
        }
    }

    protected override void _onDiscard()
    {
        if(_m_wItemGrid != null)
        {
            _m_wItemGrid.discard();
        }
        _m_wItemGrid = null;

        _m_acOnClickHide = null;
    }

    protected override void _onWndInitDone()
    {
        if (wnd == null)
        {
            return;
        }

        if (wnd.monoItemGrid != null)
        {
            _m_wItemGrid = new WCGGGUIWndShopBoxGoodsRandomGrid(wnd.monoItemGrid);
        }
    }

    public void SetData(RectTransform _parent, long _uniformId, System.Action _onClickHide)
    {
        if (wnd == null)
        {
            return;
        }

        // When the popup moves to another slot, the previous slot is first told it closed, so only
        // one slot keeps its hide-detail button on.
        if (_m_acOnClickHide != null)
        {
            _m_acOnClickHide();
        }
        _m_acOnClickHide = _onClickHide;

        WCGSOUniformRefObj _ref = WCGSingleton<WCGRefCoreMgr>.instance.uniformMap.getRef(_uniformId);
        if (_ref == null)
        {
            // For an unknown id the popup is not shown, although the new callback is already
            // stored.
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.txtName, WCGSingleton<WCGTextTranslate>.instance.getLanguage(_ref.name));
        ALUGUICommon.setLabelTxt(wnd.txtDesc, _ref.getDesc());

        bool _bIsBox = false;
        // An item counts as a box only if it is a bag item whose item record has type BOX. The
        // same sub_id then keys the summon record whose draw card id fills the grid.
        if (_ref.type == EWCGItemType.BAG_ITEM)
        {
            WCGItemRefObj _itemRef = WCGSingleton<WCGRefCoreMgr>.instance.itemMap.getRef(_ref.sub_id);
            if (_itemRef != null)
            {
                _bIsBox = _itemRef.itemType == EWCGBagItemType.BOX;
            }
        }

        ALUGUICommon.setGameObjEnable(wnd.goDesc, !_bIsBox);
        ALUGUICommon.setGameObjEnable(wnd.goRewardPreview, _bIsBox);

        if (_bIsBox)
        {
            WCGSummonRefObj _summonRef = WCGSingleton<WCGRefCoreMgr>.instance.summonInfoMap.getRef(_ref.sub_id);
            if (_summonRef != null && _m_wItemGrid != null)
            {
                _m_wItemGrid.SetDataByDrawcardId(_summonRef.draw_card_id);
            }
        }

        if (wnd.transRoot != null && _parent != null)
        {
            RectTransform _moveBG = _bIsBox ? wnd.transGridBG : wnd.transDescBG;
            Vector2 _tWndRootPos = _AALMonoMain.instance.swapUIVector(
                RectTransformUtility.WorldToScreenPoint(
                    WCGSingleton<WCGGame>.instance.mainCamera.fullCanvas.worldCamera,
                    _parent.position
                )
            );
            // A slot right of the UI root's centre gets the popup on its left. For example, with a
            // 1080-wide root, x 700 exceeds 540, so the position shifts left by the popup width
            // and the background is mirrored with x scale -1. Otherwise the popup starts one slot
            // width to the right.
            if (_tWndRootPos.x > _AALMonoMain.instance.uiRootRectTrans.rect.width / 2)
            {
                _tWndRootPos -= new Vector2(wnd.transRoot.rect.width, 0);
                if (_moveBG != null)
                {
                    _moveBG.localScale = new Vector3(-1, 1, 1);
                }
            }
            else
            {
                _tWndRootPos += new Vector2(_parent.rect.width, 0);
                if (_moveBG != null)
                {
                    _moveBG.localScale = new Vector3(1, 1, 1);
                }
            }
            ALUGUICommon.setUIPos(wnd.transRoot, _tWndRootPos);
        }

        this.showWnd();
    }

    public void CloseWnd()
    {
        if(_m_acOnClickHide != null)
        {
            _m_acOnClickHide();
        }
        _m_acOnClickHide = null;

        // The callback is cleared before the rollback, so it cannot fire a second time for this
        // close.
        WCGSingleton<WCGGUIQueueMgr>.instance.DoUIRollBackByEscByType(typeof(WCGGGUIAddQueueCommonItemDetailNode));
    }
}

public class WCGMonoTaskCommonItemDetailClick : _IALBaseMonoTask
{
    public WCGMonoTaskCommonItemDetailClick() { }

    /// <summary>
    /// Re-queues itself every frame while the popup is shown. It stops once the popup is hidden, or
    /// right after a press closes it.
    /// </summary>
    public void deal()
    {
        if (!WCGGGUIWndCommonItemDetail.instance.isShow)
        {
            return;
        }

        if (ALInputControl.instance.isBtnPress(EALGUIOpButtonType.OP_BTN))
        {
            WCGGGUIWndCommonItemDetail.instance.CloseWnd();
        }
        else
        {
            ALMonoTaskMgr.instance.addNextFrameTask(this);
        }
    }
}
