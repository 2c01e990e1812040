/// <summary>
/// 引导增加一个自定义机器人
/// </summary>
public class WCGTutorialEffectTutorialAddCustomBobot : _AWCGTutorialEffectInfo
{
    protected WCGTutorialEffectTutorialAddCustomBobot()
    {
    }

    public override EWCGTutorialEffectType effectType
    {
        get
        {
            return EWCGTutorialEffectType.ADD_CUSTOM_ROBOT;
        }
    }
    /// <summary>
    /// The input string is ignored. Each call returns a new instance whose only data is its
    /// ADD_CUSTOM_ROBOT effect type.
    /// </summary>
    public static new WCGTutorialEffectTutorialAddCustomBobot readVariable(string _str)
    {
        return new WCGTutorialEffectTutorialAddCustomBobot();
    }
}
