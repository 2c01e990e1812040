/*
 * Shop popups built on the GUI window base classes: a grid listing the possible contents of a
 * draw-card box, a quantity purchase bar, a confirm-purchase bar, a summon-box purchase bar and a
 * details bar. Each popup is held in a static instance. Its public Open method shows the window,
 * then stores the goods info and fills child widgets and labels. Child widgets are created in
 * _onWndInitDone and follow the parent through the show, reset and discard overrides. Buying goes
 * through the goods info's confirmBuy, whose callback rolls the UI queue back one step; back and
 * close buttons roll back without buying.
 */
using System.Linq;
using System;

using System.Xml.Schema;

using UnityEngine;
using UnityEngine.UI;
using GarvaFen;

/// <summary>
/// Grid container whose item windows each show one previewed reward of a draw-card entry. The
/// confirm and summon bars both fill it from a draw-card id.
/// </summary>
public class WCGGGUIWndShopBoxGoodsRandomGrid : _AWCGGGUIBasicSubPrefabWndContainer<WCGGGUIMonoShopBoxGoodsRandomGridItem, WCGGGUIMonoShopBoxGoodsRandomGrid, WCGGGUIWndShopBoxGoodsRandomGridItem>
{

    public WCGGGUIWndShopBoxGoodsRandomGrid(WCGGGUIMonoShopBoxGoodsRandomGrid _containerMono) : base(_containerMono)
    {

    }
        
    /// <summary>
    /// Factory the base container uses to wrap each newly added item prefab in its window object.
    /// </summary>
    protected override WCGGGUIWndShopBoxGoodsRandomGridItem _createItemWnd(WCGGGUIMonoShopBoxGoodsRandomGridItem _itemMono)
    {
        WCGGGUIWndShopBoxGoodsRandomGridItem retWnd = new WCGGGUIWndShopBoxGoodsRandomGridItem(_itemMono);
        return retWnd;
    }

    protected override void _onDiscard()
    {
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
    }
    protected override void _onShowWnd()
    {
    }

    protected override void _onWndInitDone()
    {
    }

    /// <summary>
    /// Entry point used with a shop goods info. It does nothing unless the goods carries a summon
    /// reference, whose draw_card_id selects the preview list.
    /// </summary>
    public void refreshBoxRandomGridItem(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if(_goodsInfo==null)
        {
            return;
        }
        if(_goodsInfo.summonRefObj==null)
        {
            return;
        }
        SetDataByDrawcardId(_goodsInfo.summonRefObj.draw_card_id);
    }

    /// <summary>
    /// Rebuilds the grid from the draw-card reference's parallel lists: uniform ids, description
    /// texts and format arguments, all indexed by the same i. An unknown id returns before
    /// clearAll, so the previous contents stay on screen.
    /// </summary>
    public void SetDataByDrawcardId(int _drawCardId)
    {
        var tDrawCardRefObj = WCGRefCoreMgr.instance.drawCardMap.getRef(_drawCardId);
        if(tDrawCardRefObj==null)
        {
            return;
        }
        // Clearing first keeps items from piling up across repeated calls for different goods.
        clearAll();
        WCGGGUIWndShopBoxGoodsRandomGridItem tWndShopGoodsGridItem = null;
        string tDesc=String.Empty;
        // The uniform-id list alone sets the item count; the shorter description or argument lists
        // give empty text or no formatting for the missing indices.
        for(int i=0;i<tDrawCardRefObj.preview_item_uniformId_list.Count;i++)
        {
            tWndShopGoodsGridItem = addItemWnd();
            if(tWndShopGoodsGridItem==null)
            {
                // When no item window can be added, this index is skipped, but i still advances,
                // so later descriptions stay matched to their own ids.
                continue;
            }
            if (i < tDrawCardRefObj.preview_item_desc_list.Count)
            {
                // Texts starting with "*" or "#*" are treated as language keys and translated; any
                // other text is shown as written.
                if (tDrawCardRefObj.preview_item_desc_list[i].StartsWith("*") || tDrawCardRefObj.preview_item_desc_list[i].StartsWith("#*"))
                {
                    tDesc = WCGTextTranslate.instance.getLanguage(tDrawCardRefObj.preview_item_desc_list[i]);
                }
                else
                {
                    tDesc = tDrawCardRefObj.preview_item_desc_list[i];
                }
            }
            else
            {
                tDesc = String.Empty;
            }
            WCGDrawCardPreviewItemDescArgs tPreviewDescArgs = null;
            if (i < tDrawCardRefObj.preview_item_args_list.Count)
            {
                tPreviewDescArgs = tDrawCardRefObj.preview_item_args_list[i];
            }
            string tPreviewDesc = String.Empty;
            if (tPreviewDescArgs != null)
            {
                // For example, a description "{0} pieces" with one argument 3 shows "3 pieces". A
                // text whose placeholders don't match the argument count makes String.Format
                // throw, and the unformatted text is shown instead.
                try
                {
                    tPreviewDesc = String.Format(tDesc, tPreviewDescArgs.argsList.ToArray());
                }
                catch (Exception)
                {
                    tPreviewDesc = tDesc;
                }
            }
            else
            {
                tPreviewDesc = tDesc;
            }
            // The formatted text goes to the item's count label, not to a separate description
            // field.
            tWndShopGoodsGridItem.refreshGoodsInfo(tDrawCardRefObj.preview_item_uniformId_list[i], tPreviewDesc);
        }
    }
}

/// <summary>
/// One cell of the box preview grid, showing an item's icon, translated name and a text line tinted
/// by the item's quality.
/// </summary>
public class WCGGGUIWndShopBoxGoodsRandomGridItem : _AWCCGGGUIBasicSubWnd<WCGGGUIMonoShopBoxGoodsRandomGridItem>
{
    /// <summary>
    /// Sprite wrapper around the cell's icon, created once the prefab is initialised and used by
    /// every later refresh.
    /// </summary>
    private WCGGuiWndSprite _m_wIcon = null;
    public WCGGGUIWndShopBoxGoodsRandomGridItem(WCGGGUIMonoShopBoxGoodsRandomGridItem _wnd) : base(_wnd)
    {
    }
    /// <summary>
    /// Releases the sprite wrapper completely, whereas _onReset only drops its texture so the
    /// wrapper can be reused.
    /// </summary>
    protected override void _onDiscard()
    {
        if (_m_wIcon != null)
        {
            _m_wIcon.discard();
        }
        _m_wIcon = null;
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
        if (_m_wIcon != null)
        {
            _m_wIcon.discardTexture();
        }
    }
    protected override void _onShowWnd()
    {
        if (_m_wIcon != null)
        {
            _m_wIcon.showWnd();
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }

        // The wrapper is made only when wnd exists, which is why later calls check _m_wIcon for
        // null.
        _m_wIcon = new WCGGuiWndSprite(wnd.icon);
    }

    /// <summary>
    /// Looks the id up in the uniform reference table; an unknown id leaves the cell showing
    /// whatever it held before.
    /// </summary>
    public void refreshGoodsInfo(long _uniformId,string _desc)
    {
        if (null == wnd)
        {
            return;
        }
        var tRefObj = WCGRefCoreMgr.instance.uniformMap.getRef(_uniformId);
        if(tRefObj==null)
        {
            return;
        }
        ALUGUICommon.setLabelTxt(wnd.itemName, WCGTextTranslate.instance.getLanguage(tRefObj.name));

        // Without an icon in the reference, the previous texture is left in place.
        if(tRefObj.icon!=null&&_m_wIcon!=null)
        {
            _m_wIcon.setTexture(tRefObj.icon);
        }
        // The caller's preformatted description fills the count label.
        ALUGUICommon.setLabelTxt(wnd.num, _desc);
        wnd.ChgTextColorByQuality(tRefObj.quality);

    }

}

/// <summary>
/// Purchase popup with a quantity selector. Step buttons move the count by 1 or 10 within a range
/// taken from the goods' buy limit, and holding a step button repeats it on a timer.
/// </summary>
public class WCGGGUIWndShopGoodsBuyBar : _AWCGGGUIBasicWnd<WCGGGUIMonoShopGoodsBuyBar> {
    public WCGGGUIWndShopGoodsBuyBar() : base(EALUIWndLayer.NORMAL)
    {
    }

    /// <summary>
    /// Created when the class loads. The getter rebuilds it only if the field has become null.
    /// </summary>
    private static WCGGGUIWndShopGoodsBuyBar _g_instance = new WCGGGUIWndShopGoodsBuyBar();
    public static WCGGGUIWndShopGoodsBuyBar instance {
        get {
            if(_g_instance == null) {
                _g_instance = new WCGGGUIWndShopGoodsBuyBar();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath {
        get {
            return WCGGGUIMonoShopGoodsBuyBar.assetPath;
        }
    }

    protected override string _monoObjName {
        get {
            return WCGGGUIMonoShopGoodsBuyBar.objName;
        }
    }

    protected override ALResourceCore _resourceCore {
        get {
            return WCGGameResCore.instance;
        }
    }

    private WCGGGUIWndShopGoodsItem _m_wGoods;
    private LANRARIAShopGoodsInfo _m_wGoodsInfo;

    /// <summary>
    /// Current purchase count, kept between _m_iCanBuyNumMin and _m_iCanBuyNumMax by every button
    /// handler.
    /// </summary>
    private int _m_iBuyNum = 1;
    private int _m_iCanBuyNumMax;
    private int _m_iCanBuyNumMin;

    /// <summary>
    /// Hold flags set by the press handlers. _update repeats the matching step while a flag is
    /// true.
    /// </summary>
    private bool _m_bStartAddTime;
    private bool _m_bStartReduceTime;
    /// <summary>
    /// Time of the last press or repeated step, in real seconds since startup, so a paused time
    /// scale still lets the repeat run.
    /// </summary>
    private float _m_lOldTime;
    /// <summary>
    /// Per-frame task that drives _update. It exists only while the window is shown.
    /// </summary>
    private WCGMonoTaskFrameCall _m_ftFrameTask;

    protected override void _onDiscard() {
        if(_m_wGoods != null) {
            _m_wGoods.discard();
        }
        _m_wGoods = null;
        _m_wGoodsInfo = null;
    }

    /// <summary>
    /// Stopping the frame task here keeps _update from stepping the count after the window is
    /// hidden.
    /// </summary>
    protected override void _onHideWnd() {
        _discardUpdateTask();
    }

    protected override void _onReset() {
        if(_m_wGoods != null) {
            _m_wGoods.resetWnd();
        }
    }

    /// <summary>
    /// Each show starts a fresh frame task; _initUpdateTask discards any previous task first, so
    /// there is never more than one.
    /// </summary>
    protected override void _onShowWnd() {
        if(_m_wGoods != null) {
            _m_wGoods.showWnd();
        }
        _initUpdateTask();
    }

    protected override void _onWndInitDone() {
        if(null == wnd) {
            return;
        }

        // The embedded goods item mirrors the chosen count through setBuyNum.
        _m_wGoods = new WCGGGUIWndShopGoodsItem(wnd.goods, false);

        ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickBackBtn);
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onClickBackBtn);
        ALUGUICommon.combineBtnClick(wnd.buyBtn, _onClickBuyBtn);
        ALUGUICommon.combineBtnClick(wnd.minBtn, _onClickMinBtn);
        ALUGUICommon.combineBtnClick(wnd.maxBtn, _onClickMaxBtn);
        ALUGUICommon.combineBtnClick(wnd.reduceBtn, _onClickReduceBtn);
        ALUGUICommon.combineBtnClick(wnd.addBtn, _onClickAddBtn);
        // Add and reduce get both a click and a press handler. The click gives one step, and the
        // press state lets _update keep stepping while the button is held.
        ALUGUICommon.combineBtnPress(wnd.reduceBtn, _onPressReduceBtn);
        ALUGUICommon.combineBtnPress(wnd.addBtn, _onPressAddBtn);

    }


    private void _onClickBackBtn(GameObject _go) {
        WCGGUIQueueMgr.instance.DoUIRollBackByEsc();
    }

    private void _onClickBuyBtn(GameObject _go) {
        if(_m_wGoodsInfo == null) {
            return;
        }
        // On a successful purchase the callback rolls the UI back one step, which closes this bar.
        _m_wGoodsInfo.confirmBuy(() => { WCGGUIQueueMgr.instance.DoUIRollBackByEsc(); });
        
    }

    /// <summary>
    /// Steps down by 10, or drops to the minimum when a full step would pass it. With a minimum of
    /// 1, a count of 15 becomes 5, and a count of 5 becomes 1.
    /// </summary>
    private void _onClickMinBtn(GameObject _go) {
        int tNewBuyNum = _m_iCanBuyNumMin;
        if (_m_iBuyNum - 10 >= _m_iCanBuyNumMin)
        {
            tNewBuyNum = _m_iBuyNum - 10;
        }
        _setBuyNum(tNewBuyNum);
    }

    /// <summary>
    /// Steps up by 10, or clamps to the maximum. With a maximum of 30, a count of 12 becomes 22,
    /// and 25 becomes 30.
    /// </summary>
    private void _onClickMaxBtn(GameObject _go)
    {
        int tNewBuyNum = _m_iCanBuyNumMax;
        if (_m_iBuyNum + 10 <= _m_iCanBuyNumMax)
        {
            tNewBuyNum = _m_iBuyNum + 10;
        }
        _setBuyNum(tNewBuyNum);
    }

    private void _onPressReduceBtn(bool _isDown, UnityEngine.EventSystems.PointerEventData _pointerEventData)
    {
        if (_isDown)
        {
            // Recording the press time makes the first repeat wait a full interval, so a short tap
            // counts only through the click handler.
            _m_lOldTime = Time.realtimeSinceStartup;
            _m_bStartReduceTime = true;
        }
        else
        {
            _m_bStartReduceTime = false;
        }

    }

    private void _onClickReduceBtn(GameObject _go) {
        // The pre-decrement changes the field before _setBuyNum writes the same value back and
        // refreshes the labels.
        if(_m_iBuyNum - 1 >= _m_iCanBuyNumMin) {
            _setBuyNum(--_m_iBuyNum);
        }
    }

    private void _onPressAddBtn(bool _isDown, UnityEngine.EventSystems.PointerEventData _pointerEventData)
    {
        if (_isDown)
        {
            _m_lOldTime = Time.realtimeSinceStartup;
            _m_bStartAddTime = true;
        }
        else
        {
            _m_bStartAddTime = false;
        }
    }

    private void _onClickAddBtn(GameObject _go) {
        if(_m_iBuyNum + 1 <= _m_iCanBuyNumMax) {
            _setBuyNum(++_m_iBuyNum);
        }
    }

    /// <summary>
    /// Single place where the count reaches the UI: it updates the field, the count label and the
    /// goods item's own count.
    /// </summary>
    private void _setBuyNum(int _buyNum) {
        _m_iBuyNum = _buyNum;
        if(null != wnd) {
            ALUGUICommon.setLabelTxt(wnd.buyNumText, _m_iBuyNum);
        }

        if(_m_wGoods != null) {
            _m_wGoods.setBuyNum(_buyNum);
        }
    }

    /// <summary>
    /// Takes the range from canBuyNum. With a positive limit the count starts at 1 with minimum 1.
    /// With a limit of 0 or less, count and minimum are 0, so every step check fails and the count
    /// stays 0.
    /// </summary>
    private void _setGoodsInfo(LANRARIAShopGoodsInfo _goodsInfo) {
        if(null == wnd || _goodsInfo == null) {
            return;
        }
        _m_wGoodsInfo = _goodsInfo;
        if(_m_wGoods != null) {
            _m_wGoods.setGoodsInfo(_goodsInfo);
        }

        _m_iCanBuyNumMax = _goodsInfo.canBuyNum;
        if (_m_iCanBuyNumMax > 0)
        {
            _setBuyNum(1);
            _m_iCanBuyNumMin = 1;
        }
        else
        {
            _setBuyNum(0);
            _m_iCanBuyNumMin = 0;
        }
    }

    private void _discardUpdateTask()
    {
        if (_m_ftFrameTask != null)
        {
            _m_ftFrameTask.discard();
        }
        _m_ftFrameTask = null;
    }
    private void _initUpdateTask()
    {
        _discardUpdateTask();
        _m_ftFrameTask = WCGMonoTaskFrameCall.makeFrameTask(_update);
    }

    /// <summary>
    /// Runs every frame but acts only while a step button is held. Once more than 0.12 s has passed
    /// since the last step it resets the timer and steps once, so holding add for about half a
    /// second gives roughly four extra increments.
    /// </summary>
    private void _update()
    {
        if(!_m_bStartAddTime && !_m_bStartReduceTime)
        {
            return;
        }
        float tOldTime=Time.realtimeSinceStartup - _m_lOldTime;
        if(tOldTime>0.12)
        {
            _m_lOldTime = Time.realtimeSinceStartup;
            if (_m_bStartAddTime)
            {
                _onClickAddBtn(null);
            }
            if (_m_bStartReduceTime)
            {
                _onClickReduceBtn(null);
            }
        }
    }

    public void OpenGoodsBuyWnd(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if (_goodsInfo == null)
        {
            return;
        }
        // showWnd runs before _setGoodsInfo, which returns without effect while wnd is still null.
        showWnd();
        _setGoodsInfo(_goodsInfo);
    }
}

/// <summary>
/// Confirm-purchase popup for a single goods item. It shows either the item's text description or,
/// for boxes and summons, a grid previewing their possible rewards.
/// </summary>
public class WCGGGUIWndShopGoodsConfirmBuyBar : _AWCGGGUIBasicWnd<WCGGGUIMonoShopGoodsConfirmBuyBar>
{
    public WCGGGUIWndShopGoodsConfirmBuyBar() : base(EALUIWndLayer.NORMAL)
    {
    }

    private static WCGGGUIWndShopGoodsConfirmBuyBar _g_instance = new WCGGGUIWndShopGoodsConfirmBuyBar();
    public static WCGGGUIWndShopGoodsConfirmBuyBar instance
    {
        
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndShopGoodsConfirmBuyBar();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoShopGoodsConfirmBuyBar.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoShopGoodsConfirmBuyBar.objName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }
    /// <summary>
    /// Goods item display, created only when the prefab provides its mono, so later uses check it
    /// for null.
    /// </summary>
    private WCGGGUIWndShopGoodsItem _m_wGoodsItemWnd;
    private LANRARIAShopGoodsInfo _m_sgiGoodsInfo;
    /// <summary>
    /// Reward preview grid, filled only when the goods counts as a box.
    /// </summary>
    private WCGGGUIWndShopBoxGoodsRandomGrid _m_wItemGrid;

    protected override void _onDiscard()
    {
        if(_m_wGoodsItemWnd!=null)
        {
            _m_wGoodsItemWnd.discard();
        }
        _m_wGoodsItemWnd = null;
        _m_sgiGoodsInfo = null;
        if (_m_wItemGrid != null)
        {
            _m_wItemGrid.discard();
        }
        _m_wItemGrid = null;
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
        if (_m_wGoodsItemWnd != null)
        {
            _m_wGoodsItemWnd.resetWnd();
        }
        if(_m_wItemGrid != null)
        {
            _m_wItemGrid.resetWnd();
        }
    }
    protected override void _onShowWnd()
    {
        if (_m_wGoodsItemWnd != null)
        {
            _m_wGoodsItemWnd.showWnd();
        }
    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if(wnd.monoShopGoods!=null)
        {
            _m_wGoodsItemWnd = new WCGGGUIWndShopGoodsItem(wnd.monoShopGoods, false);
        }
        ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickBackBtn);
        ALUGUICommon.combineBtnClick(wnd.closeBtn, _onClickBackBtn);
        ALUGUICommon.combineBtnClick(wnd.btnConfirmBuy, _onClickBuyBtn);
        if (wnd.monoItemGrid != null)
        {
            _m_wItemGrid = new WCGGGUIWndShopBoxGoodsRandomGrid(wnd.monoItemGrid);
        }
    }
    private void _onClickBackBtn(GameObject _go)
    {
        WCGGUIQueueMgr.instance.DoUIRollBackByEsc();
    }

    private void _onClickBuyBtn(GameObject _go)
    {
        if (_m_sgiGoodsInfo == null)
        {
            return;
        }
        _m_sgiGoodsInfo.confirmBuy(() => { WCGGUIQueueMgr.instance.DoUIRollBackByEsc(); });

    }

    /// <summary>
    /// Fills the goods display, then the description or preview. Goods without a uniform reference
    /// keep whatever the description and preview areas showed before.
    /// </summary>
    private void _setGoodsInfo(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if (null == wnd || _goodsInfo == null)
        {
            return;
        }
        _m_sgiGoodsInfo = _goodsInfo;
        if (_m_wGoodsItemWnd != null)
        {
            _m_wGoodsItemWnd.setGoodsInfo(_goodsInfo);
        }
        var tUniformRefObj = _goodsInfo.uniformRefObj;
        if(tUniformRefObj == null)
        {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.txtDesc, tUniformRefObj.getDesc());

        // Goods count as a box when they are a bag item whose item type is BOX, or any summon
        // goods. Other types show the plain description.
        bool tIsBoxType = false;
        if (tUniformRefObj.type == EWCGItemType.BAG_ITEM)
        {
            var tItemRefObj = WCGRefCoreMgr.instance.itemMap.getRef(tUniformRefObj.sub_id);
            if (tItemRefObj != null)
            {
                tIsBoxType =tItemRefObj.itemType == EWCGBagItemType.BOX;
            }
        }
        else if (tUniformRefObj.type == EWCGItemType.SUMMON)
        {
            tIsBoxType = true;

        }

        // The description area and the reward preview are toggled together, so exactly one of them
        // is visible.
        ALUGUICommon.setGameObjEnable(wnd.goDesc, !tIsBoxType);
        ALUGUICommon.setGameObjEnable(wnd.goRewardPreview, tIsBoxType);
        if (tIsBoxType)
        {
            // The summon table is looked up with the same sub_id for both box cases. A missing
            // entry leaves the preview grid with its previous contents.
            var tSummonRefObj = WCGRefCoreMgr.instance.summonInfoMap.getRef(tUniformRefObj.sub_id);
            if(tSummonRefObj!=null&&_m_wItemGrid!=null)
            {
                _m_wItemGrid.SetDataByDrawcardId(tSummonRefObj.draw_card_id);
            }
        }

    }

    public void OpenGoodsBuyWnd(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if(_goodsInfo==null)
        {
            return;
        }
        showWnd();
        _setGoodsInfo(_goodsInfo);
    }
}



/// <summary>
/// Purchase popup for summon boxes. It shows the box model, a state badge, the reward preview and
/// the price, with the text tinted by whether the player can afford it.
/// </summary>
public class WCGGGUIWndShopSummonGoodsBuyBar : _AWCGGGUIBasicWnd<WCGGGUIMonoShopSummonGoodsBuyBar>
{

    public WCGGGUIWndShopSummonGoodsBuyBar() : base(EALUIWndLayer.NORMAL)
    {
    }

    private static WCGGGUIWndShopSummonGoodsBuyBar _g_instance = new WCGGGUIWndShopSummonGoodsBuyBar();
    public static WCGGGUIWndShopSummonGoodsBuyBar instance
    {

        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGGGUIWndShopSummonGoodsBuyBar();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath
    {
        get
        {
            return WCGGGUIMonoShopSummonGoodsBuyBar.assetPath;
        }
    }

    protected override string _monoObjName
    {
        get
        {
            return WCGGGUIMonoShopSummonGoodsBuyBar.objName;
        }
    }

    protected override ALResourceCore _resourceCore
    {
        get
        {
            return WCGGameResCore.instance;
        }
    }

    /// <summary>
    /// Loaded box model. It is kept and reused while the next goods has the same quality.
    /// </summary>
    private WCGGGUIBoxSubPrefab _m_dBoxItem;
    /// <summary>
    /// State badge prefab, matched to the goods_state it was loaded for.
    /// </summary>
    private WCGGGUIGoodsStateSubPrefab _m_wGoodsStateSubPrefab;
    private WCGGGUIWndCommonPlayerResItem _m_wResPriceWnd;
    private LANRARIAShopGoodsInfo _m_sgiGoodsInfo;
    /// <summary>
    /// Price for the current count, obtained from the goods info by setBuyNum.
    /// </summary>
    private LANRARIAShopGoodsPriceInfo _m_wGoodsPriceInfo;
    private WCGGGUIWndShopBoxGoodsRandomGrid _m_wRandomGrid;
    /// <summary>
    /// Whether the player holds enough of the price currency, recomputed on each price refresh.
    /// </summary>
    private bool _m_bIsEnough;

    protected override void _onDiscard()
    {
        if (_m_wResPriceWnd != null)
        {
            _m_wResPriceWnd.discard();
        }
        _m_wResPriceWnd = null;
        if (_m_wRandomGrid != null)
        {
            _m_wRandomGrid.discard();

        }
        _m_wRandomGrid = null;
        if(_m_dBoxItem != null)
        {
            _m_dBoxItem.discard();
        }
        _m_dBoxItem = null;

        if (_m_wGoodsStateSubPrefab != null)
        {
            _m_wGoodsStateSubPrefab.discard();
        }
        _m_wGoodsStateSubPrefab = null;
    }
    protected override void _onHideWnd()
    {
    }
    protected override void _onReset()
    {
        if (_m_wResPriceWnd != null)
        {
            _m_wResPriceWnd.resetWnd();
        }
        if (_m_wRandomGrid != null)
        {
            _m_wRandomGrid.resetWnd();
        }
    }
    protected override void _onShowWnd()
    {
        if (_m_wResPriceWnd != null)
        {
            _m_wResPriceWnd.showWnd();
        }
        if (_m_wRandomGrid != null)
        {
            _m_wRandomGrid.showWnd();
        }

    }

    protected override void _onWndInitDone()
    {
        if (null == wnd)
        {
            return;
        }
        if (wnd.monoResPrice != null)
        {
            _m_wResPriceWnd = new WCGGGUIWndCommonPlayerResItem(wnd.monoResPrice);
        }
        if(wnd.randomItemGrid!=null)
        {
            _m_wRandomGrid = new WCGGGUIWndShopBoxGoodsRandomGrid(wnd.randomItemGrid);
        }
        ALUGUICommon.combineBtnClick(wnd.btnClose, _onClickCloseBtn);
        ALUGUICommon.combineBtnClick(wnd.goodsBtn, _onClickGoods);
    }

    /// <summary>
    /// Rolls the UI queue back by the summon-shop confirm-buy queue type rather than by a plain
    /// one-step rollback.
    /// </summary>
    private void _onClickCloseBtn(GameObject _go)
    {
        WCGGUIQueueMgr.instance.ForceDoUIRollBackByEscByType(typeof(WCGGUIAddQueueSummonShopConfirmBuy));
    }

    /// <summary>
    /// Requires a goods reference, whose name and goods_state it reads. The count is reset to 1,
    /// which also computes the price for one unit.
    /// </summary>
    private void _setGoodsInfo(LANRARIAShopGoodsInfo _goodsInfo)
    {
        
        if (null == wnd || _goodsInfo == null || _goodsInfo.goodsRefObj==null)
        {
            return;
        }
        _m_sgiGoodsInfo = _goodsInfo;
        ALUGUICommon.setLabelTxt(wnd.txtGoodsName, WCGTextTranslate.instance.getLanguage(_goodsInfo.goodsRefObj.name));
        _showBoxItem(_goodsInfo);
        _showGoodsStateSubPrefab(_goodsInfo.goodsRefObj.goods_state);
        if(_m_wRandomGrid!=null)
        {
            _m_wRandomGrid.refreshBoxRandomGridItem(_goodsInfo);
        }
        setBuyNum(1);
    }

    /// <summary>
    /// Reuses the loaded box when its quality matches, updating only its fixed item. Otherwise the
    /// old box is discarded and a new one loaded; the first call always loads.
    /// </summary>
    private void _showBoxItem(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if (_goodsInfo == null)
        {
            return;
        }
        if(_m_dBoxItem==null)
        {
            _loadBoxItem(_goodsInfo);
            return;
        }
        if(_m_dBoxItem.quality!= _goodsInfo.qualityRefObj.quality)
        {
            _m_dBoxItem.discard();
            _m_dBoxItem = null;
            _loadBoxItem(_goodsInfo);
            return;
        }

        _m_dBoxItem.showWnd();
        _m_dBoxItem.setBoxItem(new ItemData(_goodsInfo.drawCardFixedItemRefObj, _goodsInfo.drawCardFixedItemNum));
    }

    /// <summary>
    /// The asset comes from the shop box table entry for this goods id, or from the window's
    /// per-quality default when there is none. A missing or disabled path leaves _m_dBoxItem null,
    /// so the next call tries to load again.
    /// </summary>
    private void _loadBoxItem(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if (null == wnd||_goodsInfo==null||_goodsInfo.uniformRefObj==null||_goodsInfo.goodsRefObj==null)
        {
            return;
        }

        WCGCommonAssetPathInfo tAssetPathInfo = null;

        LANRARIAShopBoxRefObj tBoxRefObj = WCGRefCoreMgr.instance.shopBoxMap.getRef(_goodsInfo.goodsRefObj.id);
        if(tBoxRefObj!=null)
        {
            tAssetPathInfo = tBoxRefObj.box_asset_path;
        }
        else
        {
            tAssetPathInfo = wnd.getSummonGoodsBoxAssetPathInfo(_goodsInfo.uniformRefObj.quality);
        }
        if(tAssetPathInfo==null)
        {
            return;
        }
        if(!tAssetPathInfo.enable)
        {
            return;
        }

        _m_dBoxItem = new WCGGGUIBoxSubPrefab(tAssetPathInfo, wnd.parentBox, _goodsInfo.uniformRefObj.quality);
        // Loading completes through the callback, which then shows the box and fills its fixed
        // item and count.
        _m_dBoxItem.load(()=> {
            _m_dBoxItem.showWnd();
            _m_dBoxItem.setBoxItem(new ItemData(_goodsInfo.drawCardFixedItemRefObj, _goodsInfo.drawCardFixedItemNum));
        });
    }

    /// <summary>
    /// Same reuse rule as the box: keep the badge if the state is unchanged, otherwise discard it
    /// and load the badge for the new state.
    /// </summary>
    private void _showGoodsStateSubPrefab(EWCGGoodsStateType _goodsState)
    {
        if(_m_wGoodsStateSubPrefab==null)
        {
            _loadGoodsStateSubPrefab(_goodsState);
            return;
        }
        if(_m_wGoodsStateSubPrefab.goodsState!=_goodsState)
        {
            _m_wGoodsStateSubPrefab.discard();
            _loadGoodsStateSubPrefab(_goodsState);
            return;
        }
        _m_wGoodsStateSubPrefab.show();
    }

    private void _loadGoodsStateSubPrefab(EWCGGoodsStateType _goodsState)
    {
        // A NONE state loads no badge. After a discard, the old reference stays until a known
        // state loads a new one.
        if (null == wnd|| _goodsState == EWCGGoodsStateType.NONE)
        {
            return;
        }

        WCGCommonAssetPathInfo tAssetPathInfo = wnd.getGoodsStateAssetPathInfo(_goodsState);
        if(tAssetPathInfo==null)
        {
            return;
        }


        _m_wGoodsStateSubPrefab = new WCGGGUIGoodsStateSubPrefab(tAssetPathInfo, wnd.parentGoodsState, _goodsState);
        // The badge is shown only once its asset has loaded.
        _m_wGoodsStateSubPrefab.load(()=> {
            _m_wGoodsStateSubPrefab.show();
        });
    }



    /// <summary>
    /// Public so callers can change the count. Without stored goods info there is no price, so it
    /// returns.
    /// </summary>
    public void setBuyNum(int _num)
    {
        if(_m_sgiGoodsInfo==null )
        {
            return;
        }
        _m_wGoodsPriceInfo = _m_sgiGoodsInfo.getGoodsPriceInfo(_num);
        refreshGoodsPrice();
    }

    /// <summary>
    /// Shows the price amount and the currency icon if enabled. The price's subId is cast to a
    /// currency for the affordability check, and the result sets the text colour.
    /// </summary>
    public void refreshGoodsPrice()
    {
        if (null == wnd ||_m_wResPriceWnd==null)
        {
            return;
        }
        _m_wResPriceWnd.showWnd();
        int tNum = _m_wGoodsPriceInfo.num;
        _m_wResPriceWnd.setResItemNum(tNum, false);
        if(_m_wGoodsPriceInfo != null && _m_wGoodsPriceInfo.resIcon.enable())
        {
            _m_wResPriceWnd.setResItemIcon(_m_wGoodsPriceInfo.resIcon);
        }
        
        _m_bIsEnough = WCGPlayerResourceMgr.instance.isResourceEnough((EWCGCurrency)(int)_m_wGoodsPriceInfo.subId, tNum);
        _m_wResPriceWnd.refreshTextColor(_m_bIsEnough);
    }

    public void OpenBoxGoodsBuyWnd(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if (_goodsInfo == null)
        {
            return;
        }
        showWnd();
        _setGoodsInfo(_goodsInfo);
    }

    /// <summary>
    /// The goods button itself triggers the purchase, with no separate confirm button.
    /// </summary>
    private void _onClickGoods(GameObject _go)
    {
        if(_m_sgiGoodsInfo==null)
        {
            return;
        }
        _m_sgiGoodsInfo.confirmBuy(() => { WCGGUIQueueMgr.instance.DoUIRollBackByEsc(); });
    }

}



/// <summary>
/// Details popup on the ADDITION layer, showing one goods item with buy and back buttons.
/// </summary>
public class WCGGGUIWndShopGoodsDetailsBar : _AWCGGGUIBasicWnd<WCGGGUIMonoShopGoodsDetailsBar> {
    public WCGGGUIWndShopGoodsDetailsBar() : base(EALUIWndLayer.ADDITION) {

    }

    private static WCGGGUIWndShopGoodsDetailsBar _g_instance = new WCGGGUIWndShopGoodsDetailsBar();
    public static WCGGGUIWndShopGoodsDetailsBar instance {
        get {
            if(_g_instance == null) {
                _g_instance = new WCGGGUIWndShopGoodsDetailsBar();
            }
            return _g_instance;
        }
    }

    protected override string _monoAssetPath {
        get {
            return WCGGGUIMonoShopGoodsDetailsBar.assetPath;
        }
    }

    protected override string _monoObjName {
        get {
            return WCGGGUIMonoShopGoodsDetailsBar.objName;
        }
    }

    protected override ALResourceCore _resourceCore {
        get {
            return WCGGameResCore.instance;
        }
    }

    private WCGGGUIWndShopGoodsItem _m_wGoods;
    private LANRARIAShopGoodsInfo _m_wGoodsInfo;

    protected override void _onDiscard() {
        if(_m_wGoods != null) {
            _m_wGoods.discard();
        }
        _m_wGoods = null;
        _m_wGoodsInfo = null;
    }

    protected override void _onHideWnd() {
        if(_m_wGoods != null) {
            _m_wGoods.hideWnd();
        }
    }

    protected override void _onReset() {
        if(_m_wGoods != null) {
            _m_wGoods.resetWnd();
        }
    }

    protected override void _onShowWnd() {
        if(_m_wGoods != null) {
            _m_wGoods.showWnd();
        }
    }

    protected override void _onWndInitDone() {
        if(null == wnd) {
            return;
        }

        _m_wGoods = new WCGGGUIWndShopGoodsItem(wnd.goods, false);

        ALUGUICommon.combineBtnClick(wnd.buyBtn, _onClickBuyBtn);
        ALUGUICommon.combineBtnClick(wnd.backBtn, _onClickBackBtn);

    }

    private void _onClickBuyBtn(GameObject _go) {
        if(_m_wGoodsInfo == null) {
            return;
        }

        _m_wGoodsInfo.confirmBuy(() => { WCGGUIQueueMgr.instance.DoUIRollBackByEsc(); });
    }

    private void _onClickBackBtn(GameObject _go) {
        WCGGUIQueueMgr.instance.DoUIRollBackByEsc();
    }


    /// <summary>
    /// Needs the goods item window built in _onWndInitDone. The owned-count label is set to 0 here,
    /// before the goods item display is filled.
    /// </summary>
    private void _setGoodsInfo(LANRARIAShopGoodsInfo _goodsInfo) {
        if(null == wnd ||  _m_wGoods == null ||_goodsInfo == null) {
            return;
        }

        _m_wGoodsInfo = _goodsInfo;

        ALUGUICommon.setLabelTxt(wnd.haveNumTxt, 0);

        _m_wGoods.setGoodsInfo(_goodsInfo);


    }

    /// <summary>
    /// Shows the window before filling it, as the other bars do, since _setGoodsInfo does nothing
    /// while wnd is null.
    /// </summary>
    public void OpenGoodsDetailsWnd(LANRARIAShopGoodsInfo _goodsInfo) {
        if(_goodsInfo == null) {
            return;
        }
        showWnd();
        _setGoodsInfo(_goodsInfo);
    }
}
