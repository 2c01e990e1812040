using UnityEngine;
using GarvaFen;

/// <summary>
/// <para>地形加载的信息Class实现</para>
/// <para>依赖 :</para>
/// <para> ResDependency:</para>
/// <para> WCGSOTerrain</para>
/// <para> WCGGTerrainIndex</para>
/// </summary>
public class WCGGTerrainLoadedObjInfo : _ATALLoadedObjInfo<WCGSOTerrain> {

    #region Initialization
    protected internal WCGGTerrainLoadedObjInfo(WCGGTerrainIndex _indexInfo) : base(_indexInfo) {
    }

    protected internal WCGGTerrainLoadedObjInfo(int _mainId, int _subId) : base(_mainId, _subId) {
    }
    #endregion

    #region Override Methods
    /// <summary>
    /// 获取assetbundle里的目录
    /// </summary>
    /// <param name="_mainId"></param>
    /// <param name="_subId"></param>
    /// <returns></returns>
    protected override string _getAssetPath(int _mainId, int _subId) {
        // _subId is ignored, so every sub id under one main id resolves to the same asset path and
        // object name.
        return WCGSOTerrain.GetAssetPath(_mainId);
    }

    /// <summary>
    /// 获取物体名
    /// </summary>
    /// <param name="_mainId"></param>
    /// <param name="_subId"></param>
    /// <returns></returns>
    protected override string _getObjName(int _mainId, int _subId) {
        return WCGSOTerrain.GetObjName(_mainId);
    }

    /// <summary>
    /// 获取ALResourceCore
    /// </summary>
    /// <returns></returns>
    protected override ALResourceCore _getALResourceCore() {
        // Loading goes through the shared game resource core, while the owning object core is
        // WCGTerrainResCore.
        return WCGGameResCore.instance;
    }

    protected override _ATALObjCore<WCGSOTerrain> _getObjCore() {
        return WCGTerrainResCore.instance;
    }

    protected override _ATALObjResObj<WCGSOTerrain> _createResObj () {
        return new WCGSOTerrainResObj (this);
    }

    /// <summary>
    /// Hands out the loaded asset itself, not a copy, so every user shares one instance and sees
    /// changes made through any of them.
    /// </summary>
    protected internal override WCGSOTerrain _cloneObj() {
        return obj;
    }

    /// <summary>
    /// There is nothing to free, because _cloneObj never creates a copy.
    /// </summary>
    protected internal override void _releaseCloneObj(WCGSOTerrain _obj) {

    }

    /// <summary>
    /// _obj已经加载好资源才调用次方法
    /// 该方法不会多次触发
    /// </summary>
    /// <param name="_obj"></param>
    protected override void _onInitObj(WCGSOTerrain _obj) {

    }

    /// <summary>
    /// 当_ATALLoadedObjInfo :  ref=releaseRef()
    /// </summary>
    protected override void _onDiscard() {

    }
    #endregion
}
