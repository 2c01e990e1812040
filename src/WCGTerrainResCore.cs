/*
 * Shared object core for WCGSOTerrain assets. For each (main id, sub id) requested it creates a
 * WCGGTerrainLoadedObjInfo, which resolves the path and name from the main id alone and hands out
 * the loaded terrain itself.
 */
using GarvaFen;
/// <summary>
/// 地形资源核心
/// </summary>
public class WCGTerrainResCore : _ATALObjCore<WCGSOTerrain> {
    protected static WCGTerrainResCore _g_instance = new WCGTerrainResCore ();

    // Construction
    public WCGTerrainResCore () : base () {
        
    }

    // Static Method - Getter
    public static WCGTerrainResCore instance {
        get {
            if (_g_instance == null) {
                _g_instance = new WCGTerrainResCore ();
            }
            return _g_instance;
        }
    }

    // Inherit Method
    protected override _ATALLoadedObjInfo<WCGSOTerrain> _createLoadedObjInfo (int _mainId, int _subId) {
        return new WCGGTerrainLoadedObjInfo (_mainId, _subId);
    }
}
