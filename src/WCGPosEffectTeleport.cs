/*
 * Parses a teleport effect from a required move distance and a required time in milliseconds, plus
 * an optional move weight that stays 0 when absent. Fewer than two fields logs and returns null,
 * but a non-numeric field throws from int.Parse.
 */
using System;

public class WCGPosEffectTeleport : _AWCGPosEffectInfo
{
    private int _m_iMoveDis;
    private int _m_iKnockMoveTimeMS;
    private int _m_iMoveWeight;

    /// <summary>
    /// Protected, so instances come from readVariable or a subclass.
    /// </summary>
    protected WCGPosEffectTeleport()
    {
        _m_iMoveDis = 0;
        _m_iKnockMoveTimeMS = 0;
        _m_iMoveWeight = 0;
    }

    public int moveDis { get { return _m_iMoveDis; } }
    public int knockMoveTimeMS { get { return _m_iKnockMoveTimeMS; } }
    public int moveWeight { get { return _m_iMoveWeight; } }

    public override EWCGPosEffectType effectType { get { return EWCGPosEffectType.TELEPORT; } }

    public static WCGPosEffectTeleport readVariable(string _str)
    {
        WCGPosEffectTeleport _hitEffect = new WCGPosEffectTeleport();
        string[] _arrStr = _str.Split(':');
        if (_arrStr.Length < 2)
        {
            UnityEngine.Debug.LogError("Error Format for WCGEffectKnockBack -  example: enum:distance:knock_move_time_ms(:weight) Error Str: " + _str);
            return null;
        }

        _hitEffect._m_iMoveDis = int.Parse(_arrStr[0]);
        _hitEffect._m_iKnockMoveTimeMS = int.Parse(_arrStr[1]);

        // Fields after the third are ignored.
        if(_arrStr.Length > 2)
        {
            _hitEffect._m_iMoveWeight = int.Parse(_arrStr[2]);
        }

        return _hitEffect;
    }
}
