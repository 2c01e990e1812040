/// <summary>
/// A condition with type NONE whose readCond ignores its input and returns a new instance on every
/// call, never null.
/// </summary>
public class WCGTutorialConditionFalse : _AWCGBasicTutorialCondition
{
  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.NONE;
    }
  }

  public static WCGTutorialConditionFalse readCond(string _str)
  {
    WCGTutorialConditionFalse conditionFalse = new WCGTutorialConditionFalse();
    return conditionFalse;
  }
}
