/*
 * Parses a round-move position effect from six required ':' fields and an optional seventh
 * condition-group field, and precomputes the farthest distance the move can cover. The fields are
 * read in order: search range, relation bits through WCGResCommon.readRelationBitValue, weight,
 * distance, speed and time in milliseconds. Fewer than six fields logs and returns null, but a
 * non-numeric field throws from int.Parse instead.
 */
using System;
using UnityEngine;


public class WCGPosEffectRoundMove : _AWCGPosEffectInfo
{
    private int _m_iSearchTargetRange;
    private int _m_iRelationValue;
    private int _m_iMoveWeight;
    private int _m_iMoveDistance;
    private int _m_iMoveSpeed;
    private int _m_iMoveTimeMS;
    private WCGBothConditionGroupObj _m_cgTargetConditionObj;

    /// <summary>
    /// Not read from the text; set in readVariable from speed and time.
    /// </summary>
    private int _m_fMaxMovDis;

    protected WCGPosEffectRoundMove()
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

    public int searchTargetRange
    {
        get { return _m_iSearchTargetRange; }
    }

    public int relationValue
    {
        get { return _m_iRelationValue; }
    }

    public int moveWeight
    {
        get { return _m_iMoveWeight; }
    }

    public int moveDistance
    {
        get { return _m_iMoveDistance; }
    }

    public int moveSpeed
    {
        get { return _m_iMoveSpeed; }
    }

    public int moveTimeMS
    {
        get { return _m_iMoveTimeMS; }
    }

    public WCGBothConditionGroupObj WCGBothConditionGroupObj
    {
        get { return _m_cgTargetConditionObj; }
    }

    public int maxMovDis
    {
        get { return _m_fMaxMovDis; }
    }

    public override EWCGPosEffectType effectType
    {
        get { return EWCGPosEffectType.ROUND_MOVE; }
    }

    public static WCGPosEffectRoundMove readVariable(string _str)
    {
        WCGPosEffectRoundMove _effect = new WCGPosEffectRoundMove();
        // The limit of 7 keeps every ':' after the sixth field inside the seventh entry, so the
        // condition-group text may itself contain colons.
        string[] _arrStr = _str.Split(new char[] {':'}, 7);
        if (_arrStr.Length < 6)
        {
            Debug.LogError("Error Format for WCGEffectKnockRound -  example: enum:searchRange:relation:weight:distance:speed:time Error Str: " + _str);
            return null;
        }

        _effect._m_iSearchTargetRange = int.Parse(_arrStr[0]);
        // An empty relation field, as in "3::1:2:3:4", gives WCG_C_RELATION_ALL (30).
        _effect._m_iRelationValue = WCGResCommon.readRelationBitValue(_arrStr[1]);
        _effect._m_iMoveWeight = int.Parse(_arrStr[2]);
        _effect._m_iMoveDistance = int.Parse(_arrStr[3]);
        _effect._m_iMoveSpeed = int.Parse(_arrStr[4]);
        _effect._m_iMoveTimeMS = int.Parse(_arrStr[5]);

        // Integer math truncates: speed 300 over 1500 ms gives 450000 / 1000 = 450, while speed 7
        // over 100 ms gives 0.
        _effect._m_fMaxMovDis = (_effect._m_iMoveSpeed * _effect._m_iMoveTimeMS) / 1000;

        // Without a seventh field the condition group stays null.
        if (_arrStr.Length > 6)
        {
            _effect._m_cgTargetConditionObj = global::WCGBothConditionGroupObj.readConditionGroupList(_arrStr[6]);
        }

        return _effect;
    }
}
