using UnityEngine;
using GarvaFen;

/// <summary>
/// Preview prefab of a feature, opened from a growth node's go-to button and placed under the
/// growth window's preview parent. Its close button drops it.
/// </summary>
public class WCGGGUIWndGrowUpFuncPrefabShow : _ATALSubPrefabObj<WCGGGUIMonoGrowUpFuncPrefabShow>
{
    private string _m_sAssetPath;
    private string _m_sObjName;

    /// <summary>
    /// The path and object name are copied out of the info object.
    /// </summary>
    public WCGGGUIWndGrowUpFuncPrefabShow(Transform _parent, WCGCommonAssetPathInfo _assetPathInfo)
        : base(_parent)
    {
        _m_sAssetPath = null == _assetPathInfo ? null : _assetPathInfo.assetPath;
        _m_sObjName = null == _assetPathInfo ? null : _assetPathInfo.wndObjName;
    }

    protected override string _monoAssetPath
    {
        get { return _m_sAssetPath; }
    }

    protected override string _monoObjName
    {
        get { return _m_sObjName; }
    }

    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    protected override void _onDiscard()
    {
    }

    protected override void _onHide()
    {
    }

    protected override void _onShow()
    {
    }

    protected override void _onInitDone()
    {
        ALUGUICommon.combineBtnClick(_m_tObj.btnClose, _onClickCloseBtn);
    }

    private void _onClickCloseBtn(GameObject _go)
    {
        discard();
    }
}
