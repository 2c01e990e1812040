using UnityEngine;

/// <summary>
/// Eases a value from a start to a target over totalTime seconds of game time (Time.time, so it
/// follows the time scale), as ALRealTimeFloatFadeController does on the real-time clock: a first
/// phase from srcSpeed at one constant acceleration until firstAccTime, then a second acceleration
/// that brings the speed to 0 as the value reaches the target at totalTime.
/// </summary>
public class ALFloatFadeController
{
    private float _m_fBinValue;
    private float _m_fTargetValue;
    private float _m_fStartTimeTag;
    private float _m_fSrcSpeed;
    private float _m_fTotalTime;
    private float _m_fFirstAccTime;
    private float _m_fFirstAccSpeed;
    private float _m_fSecAccSpeed;

    public ALFloatFadeController(float _startNum, float _targetNum, float _srcSpeed, float _totalTime, float _firstAccSpeedTime)
    {
        resetVariables(_startNum, _targetNum, _srcSpeed, _totalTime, _firstAccSpeedTime);
    }

    public float targetValue { get { return _m_fTargetValue; } }

    public bool isDone { get { return Time.time - _m_fStartTimeTag >= _m_fTotalTime; } }

    /// <summary>
    /// Starts the fade again from now.
    /// </summary>
    public void resetVariables(float _startNum, float _targetNum, float _srcSpeed, float _totalTime, float _firstAccSpeedTime)
    {
        _m_fBinValue = _startNum;
        _m_fTargetValue = _targetNum;
        _m_fStartTimeTag = Time.time;
        _m_fSrcSpeed = _srcSpeed;
        _m_fTotalTime = _totalTime;
        _m_fFirstAccTime = _firstAccSpeedTime;

        float _distance = _targetNum - _startNum;
        float _secPhaseTime = _totalTime - _firstAccSpeedTime;
        _m_fFirstAccSpeed = 0f;
        _m_fSecAccSpeed = 0f;
        if (_secPhaseTime < 0.0001f)
        {
            // One phase over the whole time; its end speed is not forced to 0.
            _m_fFirstAccSpeed = 2f * (_distance - _srcSpeed * _totalTime) / (_totalTime * _totalTime);
        }
        else if (_firstAccSpeedTime < 0.0001f)
        {
            // Only the slowing phase: the start speed is the one that phase needs.
            _m_fSecAccSpeed = -2f * _distance / (_totalTime * _totalTime);
            _m_fSrcSpeed = -_m_fSecAccSpeed * _totalTime;
        }
        else
        {
            // Position and speed of both phases meet at firstAccTime.
            _m_fSecAccSpeed = (_srcSpeed * _firstAccSpeedTime - 2f * _distance) / (_totalTime * _secPhaseTime);
            _m_fFirstAccSpeed = -(_m_fSecAccSpeed * _secPhaseTime + _srcSpeed) / _firstAccSpeedTime;
        }
    }

    public float curValue
    {
        get
        {
            float _t = Time.time - _m_fStartTimeTag;
            if (_t >= _m_fTotalTime)
            {
                return _m_fTargetValue;
            }
            if (_t < _m_fFirstAccTime)
            {
                return _m_fBinValue + _m_fSrcSpeed * _t + 0.5f * _m_fFirstAccSpeed * _t * _t;
            }
            // The second phase is measured back from the target.
            float _remain = _m_fTotalTime - _t;
            return _m_fTargetValue + 0.5f * _m_fSecAccSpeed * _remain * _remain;
        }
    }

    public float curFadeSpeed
    {
        get
        {
            float _t = Time.time - _m_fStartTimeTag;
            if (_t >= _m_fTotalTime)
            {
                return 0f;
            }
            if (_t < _m_fFirstAccTime)
            {
                return _m_fSrcSpeed + _m_fFirstAccSpeed * _t;
            }
            return -_m_fSecAccSpeed * (_m_fTotalTime - _t);
        }
    }
}
