/*
 * Loads one prefab from an asset bundle and shows an instance of it under a given parent, tagged
 * with a group id. The base load object calls _loadOp, which asks the resource core for the bundle
 * at the asset path. _loadUIDelegate then pulls the named object from the bundle, instantiates and
 * attaches it, and marks the load done. _discard releases the instance and then calls the
 * subclass's _discardSelfControl so it can drop its own references.
 */
using UnityEngine;
using GarvaFen;

public abstract class WCGBaseBattleGroupShowInfo : _AALBasicLoadObj
{
    protected WCGCommonAssetPathInfo _m_AssetInfo;
    protected Transform _m_parent;
    protected GameObject _m_gShowGo;
    protected int _m_lGroupID = -1;
    //--------------------------------------------------
    //构造
    //--------------------------------------------------
    public WCGBaseBattleGroupShowInfo(WCGCommonAssetPathInfo _info, Transform _parent, int _groupID)
    {
        this._m_AssetInfo = _info;
        this._m_parent = _parent;
        this._m_lGroupID = _groupID;
    }

    public int GroupID
    {
        get
        {
            return this._m_lGroupID;
        }
    }
    //--------------------------------------------------
    //显示的内容
    //--------------------------------------------------
    public GameObject ShowGO
    {
        get
        {
            return this._m_gShowGo;
        }
    }

    //--------------------------------------------------
    //加载操作
    //--------------------------------------------------
    protected override void _loadOp()
    {
        WCGGameResCore.instance.loadAsset(this._m_AssetInfo.assetPath, this._loadUIDelegate);
    }
    protected void _loadUIDelegate(bool _isSuc, ALAssetBundleObj _assetObj)
    {
        // Every exit path calls _setLoadDone, so a failed load still finishes; ShowGO stays null
        // in that case and callers must check it.
        if (!_isSuc)
        {
            Debug.LogError("Load GUI Assset: " + this._m_AssetInfo.assetPath + " res file load fail!");
            this._setLoadDone();
            return;
        }
        GameObject _objPrototype = _assetObj.load(this._m_AssetInfo.wndObjName) as GameObject;
        if (null == _objPrototype)
        {
            Debug.LogError("load res: " + this._m_AssetInfo.wndObjName + " error!");
            this._setLoadDone();
            return;
        }
        this._m_gShowGo = GameObject.Instantiate(_objPrototype) as GameObject;
        if (null != this._m_gShowGo)
        {
            // Local position is zeroed and scale reset to one after parenting, so the instance
            // sits at its parent's origin whatever transform the prefab stored.
            this._m_gShowGo.transform.SetParent(this._m_parent);
            this._m_gShowGo.transform.localPosition = Vector3.zero;
            this._m_gShowGo.transform.localScale = Vector3.one;
        }

        this._setLoadDone();
    }

    //--------------------------------------------------
    //释放
    //--------------------------------------------------
    protected override void _discard()
    {
        ALCommon.releaseGameObj(this._m_gShowGo);
        this._m_parent = null;
        _discardSelfControl();
    }
    protected abstract void _discardSelfControl();

}
