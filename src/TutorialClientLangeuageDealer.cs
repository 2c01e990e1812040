/// <summary>
/// Treats CLanguage as a bitmask with one bit per language index. For a current index of 3 the
/// check tests bit 0x08, so a mask of 0x0A passes for indices 1 and 3.
/// </summary>
public class TutorialClientLangeuageDealer : _AWCGBasicTutorialConditionDealer
{
    public override EWCGTutorialConditionType conditionType
    {
        get
        {
            return EWCGTutorialConditionType.C_LANG;
        }
    }

    public override bool isEnable(_AWCGBasicTutorialCondition _condition, WCGPlayerVariableVarInfo _varVariableInfo)
    {
        WCGTutorialConditionClientLanguage _cLang = (_condition as WCGTutorialConditionClientLanguage);

        return (_cLang.CLanguage & (0x01 << (int)WCGGameSetting.instance.getCurrentLanguage())) != 0;
    }
}
