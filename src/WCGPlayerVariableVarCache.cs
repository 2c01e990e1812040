/*
 * Pools WCGPlayerVariableVarInfo objects through the base cache controller, set up with the
 * constructor values 1 and 20. A new item is always a fresh default instance, and an item is
 * cleared with reset both when it is reset and when it is discarded.
 */
using GarvaFen;

/// <summary>
/// 玩家变量_变量数值信息的缓存类.
/// </summary>
public class WCGPlayerVariableVarCache : _AALUnsafeCacheController<WCGPlayerVariableVarInfo, WCGPlayerVariableVarInfo>
{
    public WCGPlayerVariableVarCache()
        : base(1, 20)
    {
        // The template passed to init is not used by _createItem or _onInit.
        init(new WCGPlayerVariableVarInfo());
    }
    #region implement abstract functions of _AALUnsafeCacheController
    protected override WCGPlayerVariableVarInfo _createItem(WCGPlayerVariableVarInfo _template)
    {
        // The template is ignored, so every pooled item starts from default state.
        return new WCGPlayerVariableVarInfo();
    }
    protected override string _warningTxt { get { return "WCGPlayerVariableVarInfo"; } }
    protected override void _discardItem(WCGPlayerVariableVarInfo _item)
    {
        // Discarded items are reset, so no values from an earlier calculation stay on them.
        _item.reset();
    }
    #endregion //--- end of implement abstract functions of _AALUnsafeCacheController

    /// <summary>
    /// 初始 化.
    /// </summary>
    /// <param name="_template">Template.</param>
    protected override void _onInit(WCGPlayerVariableVarInfo _template)
    {
    }
    /// <summary>
    /// 重置物件.
    /// </summary>
    /// <param name="_item">Item.</param>
    protected override void _resetItem(WCGPlayerVariableVarInfo _item)
    {
        _item.reset();
    }
}
