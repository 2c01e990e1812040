/// <summary>
/// Tutorial effect holding a drag-window type and a target id, read from "typeName:id".
/// readVariable splits on ':' and logs and returns null when there are fewer than two parts. It
/// then parses the first part as an EWCGTutorialEffectDragWndType name, case-insensitively, and the
/// second with int.Parse. Neither parse is caught, so bad text throws to the caller.
/// </summary>
public class WCGTutorialEffectBeginDrag : _AWCGTutorialEffectInfo
{
    private EWCGTutorialEffectDragWndType _m_eEffectDragType;
    private int _m_iTargetId;

    protected WCGTutorialEffectBeginDrag()
    {
        _m_eEffectDragType = EWCGTutorialEffectDragWndType.NONE;
    }

    public EWCGTutorialEffectDragWndType EffectDragType { get { return _m_eEffectDragType; } }

    public int TargetID { get { return _m_iTargetId; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.BEGIN_DRAG; } }

    public static WCGTutorialEffectBeginDrag readVariable(string _str)
    {
        string[] infos = _str.Split(':');
        if (infos.Length < 2)
        {
            UnityEngine.Debug.LogError("教程窗口BeginDrag配置错误 - TutorialBeginDrag example: enum:TargetID Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectBeginDrag __variable = new WCGTutorialEffectBeginDrag();
        __variable._m_eEffectDragType = (EWCGTutorialEffectDragWndType)System.Enum.Parse(typeof(EWCGTutorialEffectDragWndType), infos[0], true);
        __variable._m_iTargetId = int.Parse(infos[1]);

        return __variable;
    }
}
