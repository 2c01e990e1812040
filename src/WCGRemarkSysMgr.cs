/*
 * Keeps one remark object per EWCGClientDataType in an array indexed by the enum value. init
 * creates the object for a type, registers its completion callback and sends its request. Server
 * data for that type is later routed to it through initData. getDataObj returns an object only
 * after it reports isInit, and clear discards every object by allocating a fresh array.
 */
using GarvaFen;

/// <summary>
/// 服务器记录信息管理类
/// </summary>
public class WCGRemarkSysMgr : WCGSingleton<WCGRemarkSysMgr>
{
    private _AWCGRemarkInfo[] _m_arrRemarkInfoArr;

    public WCGRemarkSysMgr()
    {
        // Indexing by the int value of the enum works only while its values run from 0 to count-1.
        _m_arrRemarkInfoArr = new _AWCGRemarkInfo[ALCommon.getEnumCount(typeof(EWCGClientDataType))];
    }

    public void clear()
    {
        _m_arrRemarkInfoArr = new _AWCGRemarkInfo[ALCommon.getEnumCount(typeof(EWCGClientDataType))];
    }

    public void init(EWCGClientDataType _dataType, System.Action _initDoneDelegate)
    {
        // Only OUT_COMBAT_TUTORIAL and PVE_NEW_CHAPTER_LOCK_CLICK produce an object here, so init
        // must be called with one of those two types.
        _AWCGRemarkInfo _result = _createRemarkInfo(_dataType);
        _m_arrRemarkInfoArr[(int)_dataType] = _result;
        _result.regDelegate(_initDoneDelegate);
        _result.sendRequest();
    }

    public void initData(EWCGClientDataType _dataType, byte[] _data)
    {
        // Data for a type whose init has not run yet is dropped.
        _AWCGRemarkInfo _result = _getDataObj(_dataType);
        if (_result == null)
        {
            return;
        }
        _result.initData(_data);
    }

    public _AWCGRemarkInfo getDataObj(EWCGClientDataType _dataType)
    {
        _AWCGRemarkInfo _result = _getDataObj(_dataType);
        if (_result == null || !_result.isInit)
        {
            return null;
        }
        return _result;
    }

    /// <summary>
    /// 获得教程信息
    /// </summary>
    public OutCombatTutorialInfo getTutorialInfo()
    {
        // Returns null until the tutorial data has finished initialising.
        _AWCGRemarkInfo _result = WCGSingleton<WCGRemarkSysMgr>.instance.getDataObj(EWCGClientDataType.OUT_COMBAT_TUTORIAL);
        if (_result == null)
        {
            return null;
        }
        return _result as OutCombatTutorialInfo;
    }

    protected _AWCGRemarkInfo _createRemarkInfo(EWCGClientDataType _dataType)
    {
        if (_dataType == EWCGClientDataType.OUT_COMBAT_TUTORIAL)
        {
            return new OutCombatTutorialInfo();
        }
        else if (_dataType == EWCGClientDataType.PVE_NEW_CHAPTER_LOCK_CLICK)
        {
            return new PVELockClickRemarkInfo();
        }
        return null;
    }

    protected _AWCGRemarkInfo _getDataObj(EWCGClientDataType _dataType)
    {
        return _m_arrRemarkInfoArr[(int)_dataType];
    }
}
