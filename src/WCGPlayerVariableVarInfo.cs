using System.Collections.Generic;

/// <summary>
/// 玩家变量_变量数值信息: the figures a player formula reads through VAR_V. Pooled by
/// WCGPlayerVariableVarCache, its entries by WCGPlayerVariableObjCache.
/// </summary>
public class WCGPlayerVariableVarInfo
{
    private List<WCGPlayerVariableVarObj> _m_lObjList = new List<WCGPlayerVariableVarObj>();

    public WCGPlayerVariableVarInfo()
    {
    }

    /// <summary>
    /// 0 when the figure was never set.
    /// </summary>
    public long getValue(EWCGPlayerVariableVarType _type)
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

    public void reset()
    {
        for (int i = 0; i < _m_lObjList.Count; i++)
        {
            WCGSingleton<WCGPlayerVariableObjCache>.instance.pushBackCacheItem(_m_lObjList[i]);
        }
        _m_lObjList.Clear();
    }
}
