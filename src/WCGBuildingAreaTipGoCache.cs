/*
 * Pools building area view components directly, with no window wrapper, using the fixed base
 * arguments 10 and 50. Clones get layer 11 and are disabled on creation. Discard releases the
 * component through ALCommon.releaseGameObj.
 */
using UnityEngine;
using GarvaFen;

public class WCGBuildingAreaTipGoCache : _AALCacheController<WCGBuildingAreaView, WCGBuildingAreaView>
{

    public WCGBuildingAreaTipGoCache()
        : base(10, 50)
    {
    }

    override protected WCGBuildingAreaView _createItem(WCGBuildingAreaView _template)
    {
        WCGBuildingAreaView cloneItem = GameObject.Instantiate(_template);
        if (null == cloneItem)
            return null;

        cloneItem.setLayer(11);
        ALUGUICommon.setGameObjDisable(cloneItem.gameObject);
        return cloneItem;
    }

    override protected string _warningTxt
    {
        get
        {
            return "WCGBuildingAreaTipGoCache";
        }
    }

    override protected void _discardItem(WCGBuildingAreaView _item)
    {
        ALCommon.releaseGameObj(_item);
    }
    override protected void _onInit(WCGBuildingAreaView _template)
    {
        
    }
    /// <summary>
    /// Reset neither re-parents nor repositions; it only deactivates the object, so a pooled view
    /// keeps its last transform.
    /// </summary>
    override protected void _resetItem(WCGBuildingAreaView _item)
    {
        _item.gameObject.SetActive(false);
    }

    override protected void _discard()
    {

    }
}
