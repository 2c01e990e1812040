using System.Collections.Generic;
using PelneVia;

/// <summary>
/// The figures of the skill being dealt (damage, healing, ...) that its effects' formulas read
/// through VAR_VALUE. Pooled by WCGEffectVariableCache, its entries by WCGEffectVariableObjCache.
/// </summary>
public class WCGEffectVariableInfo
{
    private List<WCGEffectVariableObj> _m_lObjList = new List<WCGEffectVariableObj>();

    public WCGEffectVariableInfo()
    {
    }

    /// <summary>
    /// Sets the figure of the type, replacing an earlier one of the same type.
    /// </summary>
    public void addObj(EWCGEffectVariableType _type, long _value)
    {
        for (int i = 0; i < _m_lObjList.Count; i++)
        {
            if (_m_lObjList[i].type == _type)
            {
                _m_lObjList[i].value = _value;
                return;
            }
        }

        WCGEffectVariableObj obj = WCGSingleton<WCGEffectVariableObjCache>.instance.popItem();
        obj.setInfo(_type, _value);
        _m_lObjList.Add(obj);
    }

    /// <summary>
    /// 0 when the figure was never set.
    /// </summary>
    public long getValue(EWCGEffectVariableType _type)
    {
        for (int i = 0; i < _m_lObjList.Count; i++)
        {
            if (_m_lObjList[i].type == _type)
            {
                return _m_lObjList[i].value;
            }
        }
        return 0;
    }

    /// <summary>
    /// Copies the figures of another info; a null source only clears this one.
    /// </summary>
    public void setInfo(WCGEffectVariableInfo _info)
    {
        reset();
        if (null == _info)
        {
            return;
        }
        for (int i = 0; i < _info._m_lObjList.Count; i++)
        {
            addObj(_info._m_lObjList[i].type, _info._m_lObjList[i].value);
        }
    }

    public void reset()
    {
        for (int i = 0; i < _m_lObjList.Count; i++)
        {
            WCGSingleton<WCGEffectVariableObjCache>.instance.pushBackCacheItem(_m_lObjList[i]);
        }
        _m_lObjList.Clear();
    }

    /// <summary>
    /// Bytes toBuffer writes: a short count, then a short type and a long value per figure.
    /// </summary>
    public int getSize()
    {
        return 2 + _m_lObjList.Count * 10;
    }

    public void toBuffer(ALProtocolBuf _buf)
    {
        _buf.putShort((short)_m_lObjList.Count);
        for (int i = 0; i < _m_lObjList.Count; i++)
        {
            _buf.putShort((short)_m_lObjList[i].type);
            _buf.putLong(_m_lObjList[i].value);
        }
    }

    /// <summary>
    /// Reads what toBuffer wrote into an info taken from WCGEffectVariableCache.
    /// </summary>
    public static WCGEffectVariableInfo fromBuffer(ALProtocolBuf _buf)
    {
        WCGEffectVariableInfo info = WCGSingleton<WCGEffectVariableCache>.instance.popItem();
        int count = _buf.getShort();
        for (int i = 0; i < count; i++)
        {
            EWCGEffectVariableType type = (EWCGEffectVariableType)_buf.getShort();
            info.addObj(type, _buf.getLong());
        }
        return info;
    }
}
