/*
 * Effect data for a teleport to a map position, built through readVariable from a colon-separated
 * string of integers: target X, target Z, move distance, move time in milliseconds and an optional
 * weight.
 */
using UnityEngine;
using System;

public class WCGEffectTeleportPos : _AWCGEffectInfo
{
	DLMapPos _m_mpTargetPos;

	int _m_iMoveDis ;
	int _m_iKnockMoveTimeMS;
	int _m_iMoveWeight;

	protected WCGEffectTeleportPos()
	{
		_m_mpTargetPos = DLMapPos.createZero;
		_m_iMoveDis = 0;
		_m_iKnockMoveTimeMS = 0;
		_m_iMoveWeight = 0;
	}

	public DLMapPos targetPos
	{
		get{
			return _m_mpTargetPos;
		}
	}

	public int moveDis
	{
		get{
			return _m_iMoveDis;
		}
	}

	public int knockMoveTimeMS
	{
		get{
			return _m_iKnockMoveTimeMS;
		}
	}

	public int moveWeight
	{
		get{
			return _m_iMoveWeight;
		}
	}

	public override EWCGEffectType effectType
	{
		get{
			return EWCGEffectType.TELEPORT_POS;
		}
	}
	
	public static WCGEffectTeleportPos readVariable(string _str)
	{
		WCGEffectTeleportPos ret = new WCGEffectTeleportPos();
		
		string[] args = _str.Split(new char[]{':'});
		
		// Fewer than four fields logs an error and returns null, and a non-integer field makes
		// int.Parse throw. For example, "10:20:5:300" gives target (10,20), distance 5, 300 ms and
		// weight 0.
		if(args.Length < 4)
		{
			Debug.LogError("Error Format for WCGEffectKnockBack -  example: enum:ins:tarX:tarZ:distance:knock_move_time_ms(:weight) Error Str: " + _str);
			return null;
		}
		
		int tarX = int.Parse(args[0]);
		int tarZ = int.Parse(args[1]);
		ret._m_mpTargetPos.set(tarX, tarZ);

		ret._m_iMoveDis = int.Parse(args[2]);
		ret._m_iKnockMoveTimeMS = int.Parse(args[3]);
		if (args.Length > 4)
			ret._m_iMoveWeight = int.Parse(args[4]);
		
		return ret;
	}
}
