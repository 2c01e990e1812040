/*
 * Shared object core for Unity Sprite assets. When the base class needs a load record for a (main
 * id, sub id) pair, this class supplies a WCGPSpriteLoadedObjInfo.
 */
using GarvaFen;
/// <summary>
/// Sprite资源核心
/// </summary>
public class WCGPSpriteResCore : _ATALObjCore<UnityEngine.Sprite> {
    protected static WCGPSpriteResCore _g_instance = new WCGPSpriteResCore ();

    // Construction
    public WCGPSpriteResCore () : base () {
        
    }

    // Static Method - Getter
    public static WCGPSpriteResCore instance {
        get {
            // The static field is set when the type loads, so this branch only rebuilds the
            // instance if the field was nulled.
            if (_g_instance == null) {
                _g_instance = new WCGPSpriteResCore ();
            }
            return _g_instance;
        }
    }

    // Inherit Method
    protected override _ATALLoadedObjInfo<UnityEngine.Sprite> _createLoadedObjInfo (int _mainId, int _subId) {
        return new WCGPSpriteLoadedObjInfo (_mainId, _subId);
    }
}
