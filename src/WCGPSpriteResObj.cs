/*
 * A sprite resource handle tied to one loaded-object record; cloning builds a new handle that
 * shares the same loadedInfo.
 */
using GarvaFen;

/// <summary>
/// Sprite资源物体
/// </summary>
public class WCGPSpriteResObj : _ATALObjResObj<UnityEngine.Sprite> {
    #region Constructors
    protected internal WCGPSpriteResObj(_ATALLoadedObjInfo<UnityEngine.Sprite> _loadedInfo)
        : base(_loadedInfo) {
    }
    #endregion

    #region Override methods
    public override _ATALObjResObj<UnityEngine.Sprite> cloneResObj() {
        return new WCGPSpriteResObj(loadedInfo);
    }
    #endregion
}
