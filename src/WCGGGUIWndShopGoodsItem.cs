/*
 * Shop goods cell that also records the sId of the latest non-null goods info, exposed as sid; the
 * base setter still runs first, and sid keeps its old value when the prefab or the info is
 * missing.
 */
using UnityEngine;

public class WCGGGUIWndShopGoodsItem : _ATWCGGGUIWndCommmonShopGoods<WCGGGUIMonoCommonShopGoods>
{
    private long _m_lSId;
    public WCGGGUIWndShopGoodsItem(WCGGGUIMonoCommonShopGoods _wnd, bool _isUsePrefab)
        :base(_wnd, _isUsePrefab)
    {
    }

    public long sid
    {
        get
        {
            return _m_lSId;
        }
    }

    public override void setGoodsInfo(LANRARIAShopGoodsInfo _goodsInfo)
    {
        base.setGoodsInfo(_goodsInfo);

        if (null == wnd || _goodsInfo == null)
        {
            return;
        }
        _m_lSId = _goodsInfo.sId;
    }
}
