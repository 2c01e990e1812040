/// <summary>
/// 开始点击建筑卡牌动作
/// </summary>
public class WCGTutorialEffectClickBuildingUI : _AWCGTutorialEffectInfo
{
    private int _m_iBuildingId;
    private EWCGOperationType _m_eOperationType;

    protected WCGTutorialEffectClickBuildingUI()
    {

    }

    public int BuildingID { get { return _m_iBuildingId; } }

    public EWCGOperationType OperationType { get { return _m_eOperationType; } }

    public override EWCGTutorialEffectType effectType { get { return EWCGTutorialEffectType.CLICK_BUILDING_UI; } }

    /// <summary>
    /// Expects "buildingId:operationName", for example "12:&lt;operation name&gt;", which gives
    /// BuildingID 12. Parts after the second are ignored.
    /// </summary>
    public static WCGTutorialEffectClickBuildingUI readVariable(string _str)
    {
        string[] infos = _str.Split(':');
        // With fewer than two parts the reader logs and returns null before building an object.
        if (infos.Length < 2)
        {
            UnityEngine.Debug.LogError("教程窗口点击建筑卡牌配置错误 - TutorialBeginDrag example: enum:TargetID:EWCGOperationType Error Str: " + _str);
            return null;
        }

        WCGTutorialEffectClickBuildingUI __variable = new WCGTutorialEffectClickBuildingUI();
        // Neither int.Parse nor Enum.Parse is caught here, so a bad id or an unknown operation
        // name throws to the caller.
        __variable._m_iBuildingId = int.Parse(infos[0]);
        __variable._m_eOperationType = (EWCGOperationType)System.Enum.Parse(typeof(EWCGOperationType), infos[1], true);

        return __variable;
    }
}
