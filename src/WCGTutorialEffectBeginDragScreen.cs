/// <summary>
/// 开始拖动动作
/// </summary>
public class WCGTutorialEffectBeginDragScreen : _AWCGTutorialEffectInfo
{
    protected WCGTutorialEffectBeginDragScreen()
    {

    }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.BEGIN_DRAG_SCREEN; } }

    /// <summary>
    /// The text is ignored: this effect carries no data, so each call returns a new empty instance.
    /// </summary>
    public static WCGTutorialEffectBeginDragScreen readVariable(string _str)
    {
        WCGTutorialEffectBeginDragScreen __variable = new WCGTutorialEffectBeginDragScreen();
        return __variable;
    }
}
