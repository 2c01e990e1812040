/*
 * Reads an EWCGTutorialConPVRngType name, a min and a max from a colon-separated string into a
 * P_V_RNG condition, and exposes the type and the range through getters. The three fields are read
 * by position, and any extra fields are ignored.
 */
using System;
using UnityEngine;

public class WCGTutorialConditionPVRng : _AWCGBasicTutorialCondition
{
  private EWCGTutorialConPVRngType _m_ePVRngType;
  private WCGIntRange _m_iRange;

  public WCGIntRange Range
  {
    get
    {
      return this._m_iRange;
    }
  }

  public EWCGTutorialConPVRngType PVRngType
  {
    get
    {
      return this._m_ePVRngType;
    }
  }

  public override EWCGTutorialConditionType conditionType
  {
    get
    {
      return EWCGTutorialConditionType.P_V_RNG;
    }
  }

  public static WCGTutorialConditionPVRng readCond(string _str)
  {
    WCGTutorialConditionPVRng conditionPvRng = new WCGTutorialConditionPVRng();
    string[] strArray = _str.Split(':');
    if (strArray.Length < 3)
    {
      Debug.LogError((object) ("条件配置错误 - P_V_RNG example: enum:min:max Error Str: " + _str));
      return (WCGTutorialConditionPVRng) null;
    }
    try
    {
      // The type is parsed first. If it fails, the range is never built, and the catch logs the
      // raw string and returns null.
      conditionPvRng._m_ePVRngType = (EWCGTutorialConPVRngType) System.Enum.Parse(typeof (EWCGTutorialConPVRngType), strArray[0], true);
      conditionPvRng._m_iRange = new WCGIntRange(strArray[1], strArray[2]);
      return conditionPvRng;
    }
    catch (Exception ex)
    {
      Debug.LogError((object) ("条件配置错误 - P_V_RNG example: enum:min:max Error Str: " + _str));
    }
    return (WCGTutorialConditionPVRng) null;
  }
}
