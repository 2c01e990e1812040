/// <summary>
/// Tutorial effect naming a window type and a show flag, read from "windowTypeName:bool". Fewer
/// than two ':' parts logs and returns null. The enum match is case-insensitive, and bool.Parse
/// accepts "true" or "false" in any letter case. Neither parse is caught, so bad text throws to the
/// caller.
/// </summary>
public class WCGTutorialEffectChgWndViewWithType : _AWCGTutorialEffectInfo
{
    private EWCGWndType _m_eWndType;
    private bool _m_bShow;

    protected WCGTutorialEffectChgWndViewWithType()
    {
        _m_eWndType = EWCGWndType.NONE;
    }

    public EWCGWndType WndType { get { return _m_eWndType; } }

    public bool Show { get { return _m_bShow; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.CHG_UI_EXPLICIT; } }

    public static WCGTutorialEffectChgWndViewWithType readVariable(string _str)
    {
        string[] infos = _str.Split(':');
        if (infos.Length < 2)
        {
            UnityEngine.Debug.LogError("教程窗口DragSuccess配置错误 - TutorialDragSuccess example: enum:TargetID Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectChgWndViewWithType __variable = new WCGTutorialEffectChgWndViewWithType();
        __variable._m_eWndType = (EWCGWndType)System.Enum.Parse(typeof(EWCGWndType), infos[0], true);
        __variable._m_bShow = bool.Parse(infos[1]);

        return __variable;
    }
}
