/// <summary>
/// 数值修正器显示预制类 
/// </summary>
public class WCGGGUIValueFixSubPrefab
       : GarvaFen._ATALSubPrefabObj<GarvaFen.ALBasicSubPrefabMono>
{
    /// <summary>
    /// Asset path and object name are copied from the path info at construction. The base class
    /// reads them back through _monoAssetPath and _monoObjName to find the prefab.
    /// </summary>
    private string _m_sAssetPath;
    private string _m_sObjName;

    /// <summary>
    /// The modifier kind this entry was created for. It is set only in the constructor and exposed
    /// read-only through valueFixType.
    /// </summary>
    private EWCGValueModifier _m_eValueFixType;

    public WCGGGUIValueFixSubPrefab(WCGCommonAssetPathInfo _assetPathInfo, UnityEngine.Transform _parent, EWCGValueModifier _valueFixType)
        : base(_parent)
    {
        // Only the two strings are kept, not the path info object, so reassigning its fields later
        // does not change this entry.
        _m_sAssetPath = _assetPathInfo.assetPath;
        _m_sObjName = _assetPathInfo.wndObjName;

        _m_eValueFixType = _valueFixType;
    }

    //修正值类型
    public EWCGValueModifier valueFixType
    {
        get { return _m_eValueFixType; }
    }

    #region 重载函数
    protected override string _monoAssetPath
    {
        get { return _m_sAssetPath; }
    }

    protected override string _monoObjName
    {
        get { return _m_sObjName; }
    }

    /// <summary>
    /// Both prefab classes here load their prefab through the shared WCGGameResCore instance.
    /// </summary>
    protected override GarvaFen.ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }

    /// <summary>
    /// The lifecycle hooks are left empty because these entries hold no state beyond their
    /// constructor values.
    /// </summary>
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
    }
    #endregion
}


/// <summary>
/// 扩展显示限制条目预制类 
/// </summary>
public class WCGGGUIExShowSubPrefab
        : GarvaFen._ATALSubPrefabObj<GarvaFen.ALBasicSubPrefabMono>
{
    /// <summary>
    /// The same pattern as the value-fix entry: path and object name are stored for the base class
    /// to load the prefab.
    /// </summary>
    private string _m_sAssetPath;
    private string _m_sObjName;

    private EWCGBagItemExShowType _m_eExShowType;

    /// <summary>
    /// The third argument, _valueFixType, is stored as the extended display type that exShowType
    /// returns.
    /// </summary>
    public WCGGGUIExShowSubPrefab(WCGCommonAssetPathInfo _assetPathInfo, UnityEngine.Transform _parent, EWCGBagItemExShowType _valueFixType)
        : base(_parent)
    {
        _m_sAssetPath = _assetPathInfo.assetPath;
        _m_sObjName = _assetPathInfo.wndObjName;

        _m_eExShowType = _valueFixType;
    }

    //扩展显示类型
    public EWCGBagItemExShowType exShowType
    {
        get { return _m_eExShowType; }
    }

    #region 重载函数
    protected override string _monoAssetPath
    {
        get { return _m_sAssetPath; }
    }

    protected override string _monoObjName
    {
        get { return _m_sObjName; }
    }

    protected override GarvaFen.ALResourceCore _resourceCore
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

    }
    #endregion
}
