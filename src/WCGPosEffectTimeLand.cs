/*
 * Parses a time-land effect from two ':' fields: a move time in milliseconds and a weight, both
 * required.
 */
using System;
using UnityEngine;

public class WCGPosEffectTimeLand : _AWCGPosEffectInfo
{
    private int _m_iMoveTimeMS;
    private int _m_iWeight;

    protected WCGPosEffectTimeLand()
    {
        _m_iMoveTimeMS = 0;
        _m_iWeight = 0;
    }

    public int moveTimeMS { get { return _m_iMoveTimeMS; } }
    public int weight { get { return _m_iWeight; } }

    public override EWCGPosEffectType effectType { get { return EWCGPosEffectType.TIME_LAND; } }

    public static WCGPosEffectTimeLand readVariable(string _str)
    {
        WCGPosEffectTimeLand _hitEffect = new WCGPosEffectTimeLand();
        // The limit of 2 puts everything after the first ':' into the weight, so "500:3:1" makes
        // int.Parse("3:1") throw.
        string[] _arrStr = _str.Split(new[] { ':' }, 2);
        // Text with no ':' logs and returns null.
        if (_arrStr.Length < 2)
        {
            Debug.LogError("Error Format for WCGEffectKnockRound -  example: enum:time:weight Error Str: " + _str);
            return null;
        }

        _hitEffect._m_iMoveTimeMS = int.Parse(_arrStr[0]);
        _hitEffect._m_iWeight = int.Parse(_arrStr[1]);
        return _hitEffect;
    }
}
