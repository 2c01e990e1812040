/*
 * Parses one EWCGEquitableArenaType name from the config string into an EQUITABLE_FREE condition.
 * The getter exposes the parsed arena type, and readCond is the only place that sets the private
 * field.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionEquitableArenaFree : _AWCGBasicTutorialCondition
{
  private EWCGEquitableArenaType _m_lEquitableArenaType;

  public EWCGEquitableArenaType quitableArenaType
  {
    get
    {
      return this._m_lEquitableArenaType;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.EQUITABLE_FREE;
    }
  }

  public static WCGTutorialConditionEquitableArenaFree readCond(string _str)
  {
    if (string.IsNullOrEmpty(_str))
    {
      Debug.LogError((object) ("条件配置错误 - WCGTutorialConditionEquitableArenaFree example: enum:_m_lEquitableArenaID Error Str: " + _str));
      return (WCGTutorialConditionEquitableArenaFree) null;
    }
    WCGTutorialConditionEquitableArenaFree conditionEquitableArenaFree = new WCGTutorialConditionEquitableArenaFree();
    try
    {
      // Matching ignores case. Enum.Parse also accepts a numeric string, so "2" gives the value 2
      // cast to the enum even if no member is defined with that value.
      conditionEquitableArenaFree._m_lEquitableArenaType = (EWCGEquitableArenaType) System.Enum.Parse(typeof (EWCGEquitableArenaType), _str, true);
      return conditionEquitableArenaFree;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - WCGTutorialConditionEquitableArenaFree example: enum:_m_lEquitableArenaType Error Str: " + _str));
    }
    return (WCGTutorialConditionEquitableArenaFree) null;
  }
}
