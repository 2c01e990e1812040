/*
 * Moves a float from a start value to a target over a fixed span of real time in two phases: the
 * first starts at a given speed and speeds up or slows down at one constant rate, and the second
 * uses another constant rate that brings the speed to zero exactly at the target. Each constructor
 * and resetVariables store the inputs, stamp a start time and solve for both accelerations. After
 * that, curValue, curFadeSpeed and isDone work out the curve from Time.realtimeSinceStartup on
 * every read, so no per-frame update call is needed. ALFloatFadeTimeInfo bundles the timing inputs
 * for the constructors that take it.
 */
using System;
using UnityEngine;

/// <summary>
/// Serializable, so Unity can store it and show it in the inspector; the parameterless constructor
/// leaves srcSpeed at its default of 0.
/// </summary>
[Serializable]
public class ALFloatFadeTimeInfo {
    public float srcSpeed;                   //起始速度
    public float totalTime;                 //总时间
    public float firstAccSpeedTime;            //第一个加速持续/减速的时间
    public ALFloatFadeTimeInfo() {
        totalTime = 0f;
        firstAccSpeedTime = 0f;
    }
    public ALFloatFadeTimeInfo(float _totalTime, float _firstAccSpeedTime) {
        totalTime = _totalTime;
        firstAccSpeedTime = _firstAccSpeedTime;
    }
}


public class ALRealTimeFloatFadeController {
    /// <summary>
    /// Value at elapsed time 0; together with _m_fTargetValue it fixes the distance the curve must
    /// cover.
    /// </summary>
    private float _m_fBinValue;
    private float _m_fTargetValue;

    /// <summary>
    /// Compared against Time.realtimeSinceStartup on every read, so a start time passed in as
    /// _startTime must come from that same clock.
    /// </summary>
    private float _m_fStartTimeTag;

    private float _m_fSrcSpeed;                   //起始速度
    private float _m_fTotalTime;                 //总时间
    private float _m_fFirstAccTime;            //第一个加速持续/减速的时间
    private float _m_fFirstAccSpeed;              //第一个加速
    private float _m_fSecAccSpeed;               //第二个加速

    public ALRealTimeFloatFadeController(float _startNum, float _targetNum, ALFloatFadeTimeInfo _variableInfo) {
        _m_fBinValue = _startNum;
        _m_fTargetValue = _targetNum;

        // realtimeSinceStartup is not scaled by Time.timeScale, so the fade runs at the same pace
        // whatever the time scale is.
        _m_fStartTimeTag = Time.realtimeSinceStartup;

        _m_fSrcSpeed = _variableInfo.srcSpeed;
        _m_fTotalTime = _variableInfo.totalTime;
        _m_fFirstAccTime = _variableInfo.firstAccSpeedTime;

        // _a is the signed distance to cover and _t2sub1 is the length of the second phase.
        float _a = _m_fTargetValue - _m_fBinValue;
        float _t2sub1 = _m_fTotalTime - _m_fFirstAccTime;
        // A second phase shorter than 0.0001 s means the whole fade is one phase, so a1 solves
        // start + v0*T + a1*T²/2 = target; for example, a distance of 10 with v0 0 and T 2 gives
        // a1 = 5.
        if (0.0001f > _t2sub1) {
            _m_fSecAccSpeed = 0f;
            _m_fFirstAccSpeed = 2f * (_a - _m_fSrcSpeed * _m_fTotalTime) / (_m_fTotalTime * _m_fTotalTime);
        }
        else if (0.0001f > _m_fFirstAccTime) {
            _m_fFirstAccSpeed = 0f;
            _m_fSecAccSpeed = -(2f * _a) / (_m_fTotalTime * _m_fTotalTime);

            // For example, a distance of 10 and T 2 give a2 = -5 and a start speed of 10.
            _m_fSrcSpeed = -_m_fSecAccSpeed * _m_fTotalTime;
        }
        else {
            // General case: a2 makes the two phases meet in value at t1, and a1 makes their speeds
            // meet there. Example with start 0, target 10, v0 0, T 2 and t1 1: a2 = -20/2 = -10
            // and a1 = 10, and both phases give value 5 and speed 10 at t = 1.
            _m_fSecAccSpeed = (_m_fSrcSpeed * _m_fFirstAccTime - 2f * _a) / (_m_fTotalTime * _t2sub1);
            _m_fFirstAccSpeed = -(_m_fSecAccSpeed * _t2sub1 + _m_fSrcSpeed) / _m_fFirstAccTime;
        }
    }

    /// <summary>
    /// Same as the constructor above, but the timing comes in as separate values; the derivation is
    /// repeated in every constructor and in resetVariables, so a change to it must be made in all
    /// five places.
    /// </summary>
    public ALRealTimeFloatFadeController(float _startNum, float _targetNum, 
        float _srcSpeed, float _totalTime, float _firstAccSpeedTime)
    {
        _m_fBinValue = _startNum;
        _m_fTargetValue = _targetNum;

        _m_fStartTimeTag = Time.realtimeSinceStartup;

        _m_fSrcSpeed = _srcSpeed;
        _m_fTotalTime = _totalTime;
        _m_fFirstAccTime = _firstAccSpeedTime;

        float _a = _m_fTargetValue - _m_fBinValue;
        float _t2sub1 = _m_fTotalTime - _m_fFirstAccTime;
        if (0.0001f > _t2sub1) {
            _m_fSecAccSpeed = 0f;
            _m_fFirstAccSpeed = 2f * (_a - _m_fSrcSpeed * _m_fTotalTime) / (_m_fTotalTime * _m_fTotalTime);
        }
        else if (0.0001f > _m_fFirstAccTime) {
            _m_fFirstAccSpeed = 0f;
            _m_fSecAccSpeed = -(2f * _a) / (_m_fTotalTime * _m_fTotalTime);

            _m_fSrcSpeed = -_m_fSecAccSpeed * _m_fTotalTime;
        }
        else {
            _m_fSecAccSpeed = (_m_fSrcSpeed * _m_fFirstAccTime - 2f * _a) / (_m_fTotalTime * _t2sub1);
            _m_fFirstAccSpeed = -(_m_fSecAccSpeed * _t2sub1 + _m_fSrcSpeed) / _m_fFirstAccTime;
        }
    }


    /// <summary>
    /// Takes the start time explicitly, so a fade can line up with one begun earlier; a start time
    /// in the past makes the curve begin part way through.
    /// </summary>
    public ALRealTimeFloatFadeController(float _startNum, float _targetNum, ALFloatFadeTimeInfo _variableInfo, float _startTime) {
        _m_fBinValue = _startNum;
        _m_fTargetValue = _targetNum;

        _m_fStartTimeTag = _startTime;

        _m_fSrcSpeed = _variableInfo.srcSpeed;
        _m_fTotalTime = _variableInfo.totalTime;
        _m_fFirstAccTime = _variableInfo.firstAccSpeedTime;

        float _a = _m_fTargetValue - _m_fBinValue;
        float _t2sub1 = _m_fTotalTime - _m_fFirstAccTime;
        if (0.0001f > _t2sub1) {
            _m_fSecAccSpeed = 0f;
            _m_fFirstAccSpeed = 2f * (_a - _m_fSrcSpeed * _m_fTotalTime) / (_m_fTotalTime * _m_fTotalTime);
        }
        else if (0.0001f > _m_fFirstAccTime) {
            _m_fFirstAccSpeed = 0f;
            _m_fSecAccSpeed = -(2f * _a) / (_m_fTotalTime * _m_fTotalTime);

            _m_fSrcSpeed = -_m_fSecAccSpeed * _m_fTotalTime;
        }
        else {
            _m_fSecAccSpeed = (_m_fSrcSpeed * _m_fFirstAccTime - 2f * _a) / (_m_fTotalTime * _t2sub1);
            _m_fFirstAccSpeed = -(_m_fSecAccSpeed * _t2sub1 + _m_fSrcSpeed) / _m_fFirstAccTime;
        }
    }

    public ALRealTimeFloatFadeController(float _startNum, float _targetNum,
        float _srcSpeed, float _totalTime, float _firstAccSpeedTime, float _startTime) {
        _m_fBinValue = _startNum;
        _m_fTargetValue = _targetNum;

        _m_fStartTimeTag = _startTime;

        _m_fSrcSpeed = _srcSpeed;
        _m_fTotalTime = _totalTime;
        _m_fFirstAccTime = _firstAccSpeedTime;

        float _a = _m_fTargetValue - _m_fBinValue;
        float _t2sub1 = _m_fTotalTime - _m_fFirstAccTime;
        if (0.0001f > _t2sub1) {
            _m_fSecAccSpeed = 0f;
            _m_fFirstAccSpeed = 2f * (_a - _m_fSrcSpeed * _m_fTotalTime) / (_m_fTotalTime * _m_fTotalTime);
        }
        else if (0.0001f > _m_fFirstAccTime) {
            _m_fFirstAccSpeed = 0f;
            _m_fSecAccSpeed = -(2f * _a) / (_m_fTotalTime * _m_fTotalTime);

            _m_fSrcSpeed = -_m_fSecAccSpeed * _m_fTotalTime;
        }
        else {
            _m_fSecAccSpeed = (_m_fSrcSpeed * _m_fFirstAccTime - 2f * _a) / (_m_fTotalTime * _t2sub1);
            _m_fFirstAccSpeed = -(_m_fSecAccSpeed * _t2sub1 + _m_fSrcSpeed) / _m_fFirstAccTime;
        }
    }



    public float targetValue {
        get { return _m_fTargetValue; }
    }

    public bool isDone {
        get {
            float _spentTime = Time.realtimeSinceStartup - _m_fStartTimeTag;
            // The fade counts as done once the elapsed time reaches totalTime; a totalTime of 0 or
            // less is done at once.
            if (_spentTime >= _m_fTotalTime) {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Reuses this instance for a new fade starting now and overwrites all of its state; passing
    /// the current curValue as _startNum continues from where the old fade stands without a jump.
    /// </summary>
    public void resetVariables(float _startNum, float _targetNum,
        float _srcSpeed, float _totalTime, float _firstAccSpeedTime) {
        _m_fBinValue = _startNum;
        _m_fTargetValue = _targetNum;

        _m_fStartTimeTag = Time.realtimeSinceStartup;

        _m_fSrcSpeed = _srcSpeed;
        _m_fTotalTime = _totalTime;
        _m_fFirstAccTime = _firstAccSpeedTime;

        float _a = _m_fTargetValue - _m_fBinValue;
        float _t2sub1 = _m_fTotalTime - _m_fFirstAccTime;
        if (0.0001f > _t2sub1) {
            _m_fSecAccSpeed = 0f;
            _m_fFirstAccSpeed = 2f * (_a - _m_fSrcSpeed * _m_fTotalTime) / (_m_fTotalTime * _m_fTotalTime);
        }
        else if (0.0001f > _m_fFirstAccTime) {
            _m_fFirstAccSpeed = 0f;
            _m_fSecAccSpeed = -(2f * _a) / (_m_fTotalTime * _m_fTotalTime);

            _m_fSrcSpeed = -_m_fSecAccSpeed * _m_fTotalTime;
        }
        else {
            _m_fSecAccSpeed = (_m_fSrcSpeed * _m_fFirstAccTime - 2f * _a) / (_m_fTotalTime * _t2sub1);
            _m_fFirstAccSpeed = -(_m_fSecAccSpeed * _t2sub1 + _m_fSrcSpeed) / _m_fFirstAccTime;
        }
    }


    /// <summary>
    /// 获取两个数值之间逐渐改变的数
    /// </summary>
    public float curValue {
        get {
            float _spentTime = Time.realtimeSinceStartup - _m_fStartTimeTag;
            // At or past the end the target is returned as is rather than computed, so float error
            // cannot leave the value short; with a totalTime of 0 this happens on every read.
            if (_spentTime >= _m_fTotalTime) {
                return _m_fTargetValue;
            }

            if (_spentTime < _m_fFirstAccTime) {
                // First phase: start + v0*t + a1*t²/2.
                float _distance = (_m_fSrcSpeed + 0.5f * _m_fFirstAccSpeed * _spentTime) * _spentTime;
                return _m_fBinValue + _distance;
            }

            // The second phase is measured backward from the end as target + a2*(remaining)²/2, so
            // it lands on the target with zero speed; in the example above, t = 1.5 gives 10 -
            // 5*0.25 = 8.75.
            float _t2sub1 = _m_fTotalTime - _spentTime;
            float _movedDistance = 0.5f * _m_fSecAccSpeed * _t2sub1 * _t2sub1;
            return _m_fTargetValue + _movedDistance;
        }
    }

    /// <summary>
    /// 获取当前速度
    /// </summary>
    public float curFadeSpeed {
        get {
            float _spentTime = Time.realtimeSinceStartup - _m_fStartTimeTag;
            if (_spentTime >= _m_fTotalTime) {
                // After the end the speed is reported as 0, matching the value that curValue holds
                // at the target.
                return 0f;
            }

            if (_spentTime < _m_fFirstAccTime) {
                // In the first phase the speed changes linearly from v0.
                float _incrementSpeed = _m_fFirstAccSpeed * _spentTime;
                return _m_fSrcSpeed + _incrementSpeed;
            }

            // This is the time derivative of the second-phase value, so it falls linearly to 0 at
            // totalTime; in the example, t = 1.5 gives 10*0.5 = 5.
            float _t2sub1 = _m_fTotalTime - _spentTime;
            float _secIncrementSpeed = _m_fSecAccSpeed * _t2sub1;

            return -_secIncrementSpeed;
        }
    }
}
