/*
 * Parses a control effect of state, duration and an optional advanced-formula group into
 * WCGEffectInterrupt.
 */
using UnityEngine;
using System;

public class WCGEffectInterrupt : _AWCGEffectInfo
{
	public EWCGControlState State { get { return _m_eState; } }
	public int Duration { get { return _m_iDuration; } }
	public WCGVariableGroupObj VariableObj { get { return _m_sVariableObj; } }
	public override EWCGEffectType effectType { get { return EWCGEffectType.INTERRUPT; } }

  private EWCGControlState _m_eState;
	private int _m_iDuration;
	private WCGVariableGroupObj _m_sVariableObj;

	public static WCGEffectInterrupt readVariable(string _infoStr)
	{
		WCGEffectInterrupt effect = new WCGEffectInterrupt();
    //eg: Silence:1000:0:甲炮lvl*100
    string[] strList = _infoStr.Split(new char[] { ':' }, 3);
    try
    {
      effect._m_eState = (EWCGControlState)Enum.Parse(typeof(EWCGControlState), strList[0], true);
      effect._m_iDuration = int.Parse(strList[1]);
			if (strList.Length > 2)
			{
				string errorStr = "控制效果高级公式配置错误:" + strList[2];
				effect._m_sVariableObj = WCGVariableGroupObj.readVariableGroup( strList[2], errorStr);
			}
		}
    catch (Exception)
    {
      Debug.LogError("控制效果配置错误 配置 : 控制类型:时间 : " + _infoStr);
    }

    return effect;
  }
}
