/*
 * Parses a round-move entry into WCGEffectRoundMove: search range, relation bits, weight,
 * distance, speed, time in milliseconds and an optional target condition group. It also derives
 * maxMovDis from speed and time at parse time. There is no try block, so a bad number throws to
 * the caller; only a too-short string is logged and returns null.
 */
using UnityEngine;
using System;

public class WCGEffectRoundMove : _AWCGEffectInfo
{
  protected WCGEffectRoundMove()
  {
    _m_iSearchTargetRange = 0;
    _m_iRelationValue = 0;
    _m_iMoveWeight = 0;
    _m_iMoveDistance = 0;
    _m_iMoveSpeed = 0;
    _m_iMoveTimeMS = 0;
    _m_cgTargetConditionObj = null;
    _m_fMaxMovDis = 0;
  }
  public int searchTargetRange { get { return _m_iSearchTargetRange; } }

	/// <summary>
	//目标施放者阵营和目标的阵营关系，比如说只能击退敌方目标，则这里指定敌方
	/// </summary>
	public int relationValue { get { return _m_iRelationValue; } }

	/// <summary>
	/// 选中效果目标时，一个目标到选中目标中心最大的距离我们可以这样计算:  movDis= moveSpeed * moveTimeMS / 1000;
	/// 一个目标相对于目标中心的距离%movDis作为权重，距离中心越远，权重越小，但是最少为1
	/// </summary>
	public int moveWeight { get { return _m_iMoveWeight; } }

	/// <summary>
	/// 移动的距离
	/// </summary>
	public int moveDistance { get { return _m_iMoveDistance; } }

	/// <summary>
	/// 击退的速度
	/// </summary>
	public int moveSpeed { get { return _m_iMoveSpeed; } }

	/// <summary>
	/// 击退运动的时间， 单位为毫秒
	/// </summary>
	public int moveTimeMS { get { return _m_iMoveTimeMS; } }

  //目标的条件
  public WCGBothConditionGroupObj WCGBothConditionGroupObj { get { return _m_cgTargetConditionObj; } }

  public int maxMovDis { get { return _m_fMaxMovDis; } }
  public override EWCGEffectType effectType { get { return EWCGEffectType.ROUND_MOVE; } }

	private int _m_iSearchTargetRange;
	private int _m_iRelationValue;
	private int _m_iMoveWeight;
	private int _m_iMoveDistance;
	private int _m_iMoveSpeed;
	private int _m_iMoveTimeMS;
  private WCGBothConditionGroupObj _m_cgTargetConditionObj;
  private int _m_fMaxMovDis;

	public static WCGEffectRoundMove readVariable(string _str)
	{
		WCGEffectRoundMove effectRoundMove = new WCGEffectRoundMove();

		// The limit of seven keeps all later colons inside the seventh piece for the condition
		// parser; six pieces are the minimum.
		string[] strList = _str.Split(new char[] { ':' }, 7);
		if( strList.Length < 6)
		{
			Debug.LogError( "Error Format for WCGEffectKnockRound -  example: enum:ins:range:relation:weight:distance:speed:time" + " Error Str: " + _str);
			return null;
		}

		effectRoundMove._m_iSearchTargetRange = int.Parse( strList[0]);
		effectRoundMove._m_iRelationValue = WCGResCommon.readRelationBitValue( strList[1]);
		effectRoundMove._m_iMoveWeight = int.Parse( strList[2]);
		effectRoundMove._m_iMoveDistance = int.Parse( strList[3]);
		effectRoundMove._m_iMoveSpeed = int.Parse( strList[4]);
		effectRoundMove._m_iMoveTimeMS = int.Parse( strList[5]);
    // This uses integer math, multiplying before dividing. Speed 500 and time 300 give 150000 /
    // 1000 = 150, while speed 3 and time 200 give 600 / 1000 = 0. The product must fit in an int.
    effectRoundMove._m_fMaxMovDis = effectRoundMove._m_iMoveSpeed * effectRoundMove._m_iMoveTimeMS / 1000;
    if (strList.Length > 6)
      effectRoundMove._m_cgTargetConditionObj = global::WCGBothConditionGroupObj.readConditionGroupList( strList[6]);
		return effectRoundMove;
	}
}
