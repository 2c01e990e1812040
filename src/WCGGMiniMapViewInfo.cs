/*
 * Minimap group view: after the shared base has loaded the shown object, setTarRectTransform
 * caches its RectTransform, which stays null until that call and is cleared again on discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGGMiniMapViewInfo : WCGBaseBattleGroupShowInfo
{
    private RectTransform _m_rRectTransform;

    public WCGGMiniMapViewInfo(WCGCommonAssetPathInfo _info, Transform _parent, int _groupID)
        : base(_info, _parent, _groupID)
    {

    }

    public RectTransform TarRectTransform
    {
        get
        {
            return this._m_rRectTransform;
        }
    }
    public void setTarRectTransform()
    {
        if (null != this._m_gShowGo)
        {
            this._m_rRectTransform = this._m_gShowGo.GetComponent<RectTransform>();
        }
    }
    protected override void _discardSelfControl()
    {
        this._m_rRectTransform = null;
    }
}
