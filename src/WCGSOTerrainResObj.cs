/*
 * A terrain resource handle tied to one loaded-object record; cloning builds a new handle that
 * shares the same loadedInfo.
 */
using GarvaFen;
/// <summary>
/// 地形资源物体
/// </summary>
public class WCGSOTerrainResObj : _ATALObjResObj<WCGSOTerrain> {
    #region Constructors
    protected internal WCGSOTerrainResObj(_ATALLoadedObjInfo<WCGSOTerrain> _loadedInfo)
        : base(_loadedInfo) {

    }
    #endregion

    #region Override methods
    public override _ATALObjResObj<WCGSOTerrain> cloneResObj() {
        return new WCGSOTerrainResObj(loadedInfo);
    }
    #endregion
}
