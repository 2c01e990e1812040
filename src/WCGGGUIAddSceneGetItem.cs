/*
 * Shows the item-gain pop-up and defines WCGItemShowInfo, which pairs a gained item with an
 * optional item it was turned into. The scene loads the pop-up with setSceneInited as its callback
 * and shows it at init. The EnterScene overloads pass refreshWnd either one uniform item with a
 * count or a whole gain-list message, deferred to an init delegate when needed. Quitting discards
 * the pop-up and then refreshes the sub-prefab action manager's condition prefabs.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;

//==================================
// 移动端获得奖品显示界面
/// <summary>
/// 获得物品弹窗
/// </summary>
public partial class WCGGGUIAddSceneGetItem : _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneGetItem>
{
}

// EOF

public partial class WCGGGUIAddSceneGetItem
{
    // Protected Methods (基类重载)
    protected override void _onEnterScene()
    {
        WCGGGUIWndGetItem.instance.load(setSceneInited);
    }

    protected override void _onQuitScene()
    {
        WCGGGUIWndGetItem.instance.discard();
        // Runs on every quit, after the pop-up is discarded.
        WCGSingleton<WCGGSubPrefabActionMgr>.instance.refreshAllConditionPrefab();
    }

    protected override void _onSceneInited()
    {
        WCGGGUIWndGetItem.instance.showWnd();
    }

    /// <summary>
    /// This overload calls enterScene and defers the refresh without checking isEntered, unlike the
    /// message overload below.
    /// </summary>
    public void EnterScene(WCGSOUniformRefObj _uniform, int _num, EWCGGameEvent _sourceType)
    {
        enterScene();
        regInitDelegate(()=> {WCGGGUIWndGetItem.instance.refreshWnd(_uniform, _num, _sourceType);});
    }

    public void EnterScene(ZALSALIO.p003_NormalOp.ZALSALIO_003_052_OnGainItemList _msg, EWCGGameEvent _sourceType)
    {
        // If already entered, the message refreshes the open pop-up at once; otherwise the refresh
        // waits for the init delegate.
        if(isEntered)
        {
            WCGGGUIWndGetItem.instance.refreshWnd(_msg, _sourceType);
        }
        else
        {
            enterScene();
            regInitDelegate(()=>{WCGGGUIWndGetItem.instance.refreshWnd(_msg, _sourceType);});
        }
    }
}
/// <summary>
/// Holds one gained item for display, an optional converted item, a flag set once the item has been
/// shown, and a list of value fixes.
/// </summary>
public class WCGItemShowInfo
{
    private ItemData _m_idItem                      = null;                                         // 物品数据
    private ItemData _m_idToItem                    = null;                                         // 转化得到的物品数据

    private bool _m_bIsShowDone                     = false;                                        // 是否已显示
    private bool _m_bIsTranslateToChip              = false;                                        // 是否转化为碎片

    private List<ZALSALIO_UniformItemFix> _m_lValueFixList = new List<ZALSALIO_UniformItemFix>();   // 数值修正列表

    public WCGItemShowInfo(ItemData _item, ItemData _toItem)
    {
        _m_idItem = _item;
        _m_idToItem = _toItem;
        _m_bIsShowDone = false;
        // The conversion flag follows the target: passing null for _toItem gives false.
        _m_bIsTranslateToChip = _m_idToItem!=null;
    }
	public WCGItemShowInfo(ZALSALIO_UniformItem _data)
	{
		_m_idItem = new ItemData(_data.getUniformId(), _data.getCount());
		_m_idToItem = null;
		_m_bIsShowDone = false;
		_m_bIsTranslateToChip = false;
	}
	/// <summary>
	/// Both converting message constructors set the flag to true and build the target item from the
	/// given id and count.
	/// </summary>
	public WCGItemShowInfo(ZALSALIO_UniformItem _data, long _uniformId, long _count)
	{
		_m_idItem = new ItemData(_data.getUniformId(), _data.getCount());
		_m_idToItem = new ItemData(_uniformId,_count);
		_m_bIsShowDone = false;
		_m_bIsTranslateToChip = true;
	}
	public WCGItemShowInfo(ZALSALIO_UniformItemChg _data)
	{
		_m_idItem = new ItemData(_data.getUniformId(), _data.getCount(), _data.getSrcCount());
		// Replaces the empty list from the field initialiser with the message's fix list; the
		// other constructors keep the empty list.
		_m_lValueFixList = _data.getFixList();
		_m_idToItem = null;
		_m_bIsShowDone = false;
		_m_bIsTranslateToChip = false;
	}
	public WCGItemShowInfo(ZALSALIO_UniformItemChg _data, long _uniformId, long _count)
	{
		_m_idItem = new ItemData(_data.getUniformId(), _data.getCount(), _data.getSrcCount());
		_m_idToItem = new ItemData(_uniformId,_count);
		_m_bIsShowDone = false;
		_m_bIsTranslateToChip = true;
	}

    
    // 是否已显示
    public bool isShowDone {
        get { return _m_bIsShowDone; }
    }

    public ItemData item
    {
        get { return _m_idItem; }
    }

    public ItemData toItem
    {
        get { return _m_idToItem; }
    }

    public bool isTranslate
    {
        get { return _m_bIsTranslateToChip; }
    }

    public List<ZALSALIO_UniformItemFix> ValueFixTypeList
    {
        get { return _m_lValueFixList; }
    }

    /// <summary>
    /// Nothing in this class sets the flag back to false.
    /// </summary>
    public void setShowDone()
    {
        _m_bIsShowDone = true;
    }
}
