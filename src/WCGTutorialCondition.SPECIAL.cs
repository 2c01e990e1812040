/*
 * Parses one EWCGTutorialConSpecialType name, without regard to case, into a SPECIAL condition
 * exposed through the SpecialType getter.
 */
using System;

public class WCGTutorialConditionSpecialcs : _AWCGBasicTutorialCondition
{
  private EWCGTutorialConSpecialType _m_eSpecialType;

  public EWCGTutorialConSpecialType SpecialType
  {
    get
    {
      return this._m_eSpecialType;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.SPECIAL;
    }
  }

  public static WCGTutorialConditionSpecialcs readCond(string _str)
  {
    try
    {
      // Unlike the other readers, a failure here returns null without logging anything. That
      // includes a null string, which makes Enum.Parse throw.
      return new WCGTutorialConditionSpecialcs()
      {
        _m_eSpecialType = (EWCGTutorialConSpecialType) Enum.Parse(typeof (EWCGTutorialConSpecialType), _str, true)
      };
    }
    catch (Exception ex)
    {
      return (WCGTutorialConditionSpecialcs) null;
    }
  }
}
