/// <summary>
/// 缩放控制
/// </summary>
public class WCGActorScaleController {
    /// <summary>
    /// Starts settled at 1, so curScale and targetScale report 1 until setScale is called.
    /// </summary>
    private ALFloatFadeController _m_fcFloatController;
    public WCGActorScaleController() {
        _m_fcFloatController = new ALFloatFadeController(1, 1, 0, 0, 0);
    }
    public void setScale(float _scale, float _time) {
        // Example: _scale 2 and _time 1 give _sub 0.25 and _perDel (2 - 1) * 2 / 0.25 = 8. With
        // _time 0 the float division yields infinity, or NaN when _scale is 1.
        float _sub = _time / 4;
        float _perDel = (_scale - 1) * 2 / _sub;
        _m_fcFloatController.resetVariables(1, _scale, _perDel, _time, _sub);
    }

    public bool isChging { get { return !_m_fcFloatController.isDone; } }
    /// <summary>
    /// Once the fade is done, both values report 1 rather than the last value, so the scale falls
    /// back to 1.
    /// </summary>
    public float curScale { get { return _m_fcFloatController.isDone ? 1 : _m_fcFloatController.curValue; } }
    public float targetScale { get { return _m_fcFloatController.isDone ? 1 : _m_fcFloatController.targetValue; } }
    public void reset() {
        _m_fcFloatController.resetVariables(1, 1, 0, 0, 0);
    }
}

/// <summary>
/// Pool of scale controllers; items are reset to scale 1 both when reset and when discarded, so a
/// reused one never keeps an old change.
/// </summary>
public class WCGActorScaleControllerCache : GarvaFen._AALUnsafeCacheController<WCGActorScaleController, WCGActorScaleController> {
    public WCGActorScaleControllerCache()
        : base(1, 20) {
        this.init(new WCGActorScaleController());
    }
    protected override WCGActorScaleController _createItem(WCGActorScaleController _template) {
        // The template is ignored; every item is a fresh controller.
        return new WCGActorScaleController();
    }

    protected override string _warningTxt {
        get {
            return "WCGActorScaleControllerCache";
        }
    }

    protected override void _discardItem(WCGActorScaleController _item) {
        _item.reset();
    }

    protected override void _onInit(WCGActorScaleController _template) {
    }

    protected override void _resetItem(WCGActorScaleController _item) {
        _item.reset();
    }
}
