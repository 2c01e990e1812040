/*
 * Parses a target type followed by any number of colon-separated long ids into WCGEffectEffect,
 * keeping the ids in their written order in effectList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;

public class WCGEffectEffect : _AWCGEffectInfo
{
  protected WCGEffectEffect()
  {
    _m_eEffectTarget = EWCGEffectTargetType.NONE;
    _m_lEffectList = new List<long>();
  }

  public EWCGEffectTargetType effectTarget { get { return _m_eEffectTarget; } }
  public List<long> effectList { get { return _m_lEffectList; } }
  public override EWCGEffectType effectType { get { return EWCGEffectType.EFFECT; } }

  private EWCGEffectTargetType _m_eEffectTarget;
	private List<long> _m_lEffectList;

  public static WCGEffectEffect readVariable(string _str)
  {
    WCGEffectEffect effectEffect = new WCGEffectEffect();

    // Splitting into two pieces separates the target from the id list. Without any colon,
    // strList[1] throws, and neither that nor an unknown target name is caught here.
    string[] strList = _str.Split(new char[] { ':' }, 2);
    effectEffect._m_eEffectTarget = (EWCGEffectTargetType)Enum.Parse(typeof(EWCGEffectTargetType), strList[0], true);
    string[] effectStrList = strList[1].Split(':');
    for (int i = 0; i < effectStrList.Length; ++i)
    {
      // Each id is parsed on its own, so a bad one is logged and skipped; "<target>:11:x:12" keeps
      // 11 and 12.
      try
      {
        effectEffect._m_lEffectList.Add(long.Parse(effectStrList[i]));
      }
      catch (Exception)
      {
        Debug.LogError("Error Format for WCGEffectEffect -  example: enum:ins:tar:id:id:id...." + " Error Str: " + _str);
      }
    }

    return effectEffect;
  }
}
