/*
 * Keeps an actor's current and maximum HP and SP, derives the maxima from the actor's base and
 * percentage properties, and exposes ratios for display. Every change to a current or maximum
 * value is clamped into range and reported to the actor through ExcuteValueChange.
 * OnPropertyChange recomputes a maximum when the matching property changes.
 */
using System;
using UnityEngine;
using ZALSALIO.p010_BattleOp;

public class WCGValueMgr
{
    /// <summary>
    /// 角色逻辑体
    /// </summary>
    private WCGActorLogic _m_sLogic;

    /// <summary>
    /// 角色血量
    /// </summary>
    private long _m_lHp;

    /// <summary>
    /// 角色最大血量
    /// </summary>
    private long _m_lMaxHp;

    /// <summary>
    /// 角色行动力
    /// </summary>
    private long _m_lSp;

    /// <summary>
    /// 角色最大行动力
    /// </summary>
    private long _m_lMaxSp;

    /// <summary>
    /// 初始化
    /// </summary>
    public WCGValueMgr(WCGActorLogic _actor)
    {
        _m_sLogic = _actor;
        // Percentage properties are in ten-thousandths: HP 2000 with HP_PER 500 gives 2000 * 10500
        // / 10000 = 2100, truncated by long division. The actor starts at full HP and SP.
        _m_lMaxHp = _m_sLogic.GetProperty(EWCGPropertyType.HP) * (10000 + _m_sLogic.GetProperty(EWCGPropertyType.HP_PER)) / 10000;
        _m_lHp = _m_lMaxHp;

        _m_lMaxSp = _m_sLogic.GetProperty(EWCGPropertyType.SP) * (10000 + _m_sLogic.GetProperty(EWCGPropertyType.SP_PER)) / 10000;
        _m_lSp = _m_lMaxSp;
    }

    public long HP
    {
        get
        {
            return _m_lHp;
        }
    }

    public long MaxHP
    {
        get
        {
            return _m_lMaxHp;
        }
    }

    public long SP
    {
        get
        {
            return _m_lSp;
        }
    }

    public long MaxSP
    {
        get
        {
            return _m_lMaxSp;
        }
    }

    public float HpRate
    {
        get
        {
            if (_m_lMaxHp <= 0) return 0;

            //如果带有护盾值, 且当前血量加护盾值大于血量上限
            if (_m_sLogic.BuffMgr.TotalShield + _m_sLogic.valueMgr.HP > _m_sLogic.valueMgr.MaxHP)
            {
                // When HP plus shield exceeds the maximum, HP is measured against HP plus shield
                // instead. HP 800, shield 400 and max 1000 give 800 / 1200 ≈ 0.67.
                return _m_lHp * 1.0f / (_m_sLogic.BuffMgr.TotalShield + _m_lHp);
            }

            return _m_lHp * 1.0f / _m_lMaxHp;
        }
    }

    public float SpRate
    {
        get
        {
            return _m_lMaxSp > 0 ? _m_lSp * 1.0f / _m_lMaxSp : 0;
        }
    }

    public long HpPer
    {
        get
        {
            // Current HP in ten-thousandths of the maximum: 750 of 1000 gives 7500.
            return _m_lMaxHp > 0 ? (_m_lHp * 10000) / _m_lMaxHp : 0;
        }
    }

    public long SpPer
    {
        get
        {
            return _m_lMaxSp > 0 ? (_m_lSp * 10000) / _m_lMaxSp : 0;
        }
    }

    public float SHieldHpRate
    {
        get
        {
            if (_m_lMaxHp <= 0) return 0;

            //当前血量 + 护盾值 大于 血量上限
            if (_m_sLogic.BuffMgr.TotalShield + _m_sLogic.valueMgr.HP > _m_sLogic.valueMgr.MaxHP)
            {
                // The shield bar is full whenever HP plus shield exceeds the maximum; otherwise it
                // is HP plus shield over the maximum.
                return 1;
            }

            return (_m_lHp + _m_sLogic.BuffMgr.TotalShield) * 1.0f / _m_lMaxHp;
        }
    }

    /// <summary>
    /// 属性改变时触发
    /// </summary>
    public void OnPropertyChange(EWCGPropertyType _type, long _value)
    {
        // Other property types leave these values unchanged.
        if (_type == EWCGPropertyType.HP || _type == EWCGPropertyType.HP_PER)
        {
            OnHpPropertyChange();
        }
        else if (_type == EWCGPropertyType.SP || _type == EWCGPropertyType.SP_PER)
        {
            OnMaxSpPropertyChange();
        }
    }

    private void OnHpPropertyChange()
    {
        long _oldValue = _m_lMaxHp;
        _m_lMaxHp = _m_sLogic.GetProperty(EWCGPropertyType.HP) * (10000 + _m_sLogic.GetProperty(EWCGPropertyType.HP_PER)) / 10000;

        if (_m_lMaxHp > _oldValue)
        {
            // A higher maximum raises current HP by the same amount, so a maximum going from 2000
            // to 2100 takes HP from 500 to 600. A lower maximum only clamps.
            _m_lHp += (_m_lMaxHp - _oldValue);
        }
        else
        {
            _m_lHp = Math.Min(_m_lMaxHp, _m_lHp);
        }

        //发送属性改变的消息
        _m_sLogic.ExcuteValueChange(EWCGValueType.MAX_HP, _m_lMaxHp);
        // The maximum is reported before the current value.
        _m_sLogic.ExcuteValueChange(EWCGValueType.HP, _m_lHp);
    }

    private void OnMaxSpPropertyChange()
    {
        long _oldValue = _m_lMaxSp;
        _m_lMaxSp = _m_sLogic.GetProperty(EWCGPropertyType.SP) * (10000 + _m_sLogic.GetProperty(EWCGPropertyType.SP_PER)) / 10000;
        // Unlike HP, a higher SP maximum leaves current SP unchanged; only a lower one clamps.
        if (_m_lMaxSp < _oldValue)
        {
            _m_lSp = Math.Min(_m_lMaxSp, _m_lSp);
        }

        //发送属性改变的消息
        _m_sLogic.ExcuteValueChange(EWCGValueType.MAX_SP, _m_lMaxSp);
        _m_sLogic.ExcuteValueChange(EWCGValueType.SP, _m_lSp);
    }

    public void AddHp(long _value)
    {
        // Capped at the maximum only; RemoveHp is the path that floors at zero.
        _m_lHp = Math.Min(_m_lMaxHp, _m_lHp + _value);
        _m_sLogic.ExcuteValueChange(EWCGValueType.HP, _m_lHp);
    }

    public void RemoveHp(long _value)
    {
        _m_lHp = Math.Max(0, _m_lHp - _value);
        _m_sLogic.ExcuteValueChange(EWCGValueType.HP, _m_lHp);
    }

    public void SetHp(long _value)
    {
        // Clamped to the range from zero to the maximum, applying the cap first and the floor
        // second.
        _value = Math.Min(_m_lMaxHp, _value);
        _value = Math.Max(0, _value);

        _m_lHp = _value;
        _m_sLogic.ExcuteValueChange(EWCGValueType.HP, _m_lHp);
    }

    public void AddSp(long _value)
    {
        _m_lSp = Math.Min(_m_lMaxSp, _m_lSp + _value);
        _m_sLogic.ExcuteValueChange(EWCGValueType.SP, _m_lSp);
    }

    public void RemoveSp(long _value)
    {
        _m_lSp = Math.Max(0, _m_lSp - _value);
        _m_sLogic.ExcuteValueChange(EWCGValueType.SP, _m_lSp);
    }

    public void SetSp(long _value)
    {
        _value = Math.Min(_m_lMaxSp, _value);
        _value = Math.Max(0, _value);

        _m_lSp = _value;
        _m_sLogic.ExcuteValueChange(EWCGValueType.SP, _m_lSp);
    }
}
