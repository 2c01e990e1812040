/*
 * A summon shop goods item that, besides the base goods display, shows a box sub-prefab chosen by
 * the goods' quality under the window's box parent. setGoodsInfo sets the name, shows or loads the
 * box, and resets the buy count to 1. An existing box is reused while its quality matches. A
 * different quality discards the box and loads the one configured for the new quality. The fixed
 * draw-card item count is written once the box is shown.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIWndSummonShopGoodsItem : _ATWCGGGUIWndCommmonShopGoods<WCGGGUIMonoSummonShopGoodsItem>
{
    private WCGGGUIBoxSubPrefab _m_dBoxItem = null;
    public WCGGGUIWndSummonShopGoodsItem(WCGGGUIMonoSummonShopGoodsItem _wnd, bool _isUsePrefab) : base(_wnd, _isUsePrefab)
    {
    }


    protected override void _onDiscard()
    {
        if(_m_dBoxItem != null)
        {
            _m_dBoxItem.discard();
        }
        _m_dBoxItem = null;
    }

    public override void setGoodsInfo(LANRARIAShopGoodsInfo _goodsInfo)
    {
        base.setGoodsInfo(_goodsInfo);

        // Goods without a goods ref keep only the base display, and the box is left as it was.
        if(_goodsInfo == null || _goodsInfo.goodsRefObj == null)
        {
            return;
        }

        ALUGUICommon.setLabelTxt(wnd.txtGoodsName, _goodsInfo.getName());

        _showBoxItem(_goodsInfo);

        setBuyNum(1);
    }

    private void _showBoxItem(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if (_goodsInfo == null)
        {
            return;
        }

        if (_m_dBoxItem == null)
        {
            _loadBoxItem(_goodsInfo);
            return;
        }

        if (_m_dBoxItem.quality != _goodsInfo.qualityRefObj.quality)
        {
            _m_dBoxItem.discard();
            _m_dBoxItem = null;
            _loadBoxItem(_goodsInfo);
            return;
        }

        _m_dBoxItem.showWnd();
        _m_dBoxItem.setBoxItem(new ItemData(_goodsInfo.drawCardFixedItemRefObj, _goodsInfo.drawCardFixedItemNum));

    }

    private void _loadBoxItem(LANRARIAShopGoodsInfo _goodsInfo)
    {
        if (_goodsInfo == null || _goodsInfo.uniformRefObj == null)
        {
            return;
        }
        WCGActorQualityRefObj qualityRef = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)_goodsInfo.uniformRefObj.quality);
        // No box is created when the quality has no ref, no box path info, or disabled path info.
        // _m_dBoxItem then stays null, so the next setGoodsInfo tries to load again.
        if (qualityRef == null || qualityRef.box_asset_path_info == null || !qualityRef.box_asset_path_info.enable)
        {
            return;
        }

        _m_dBoxItem = new WCGGGUIBoxSubPrefab(qualityRef.box_asset_path_info, wnd.parentBox, qualityRef.quality);

        // The callback reads _m_dBoxItem when the load completes, so it acts on whatever box the
        // field holds at that time. The item data comes from the _goodsInfo captured when the load
        // started.
        _m_dBoxItem.load(()=> 
        {
            _m_dBoxItem.showWnd();
            _m_dBoxItem.setBoxItem(new ItemData(_goodsInfo.drawCardFixedItemRefObj, _goodsInfo.drawCardFixedItemNum));
        });
    }

}
