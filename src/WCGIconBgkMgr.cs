using System;
using System.Collections.Generic;
using GarvaFen;

/// <summary>
/// 头像背景管理: one WCGIconBgk per frame of the table, with the unlocked state the server sends
/// (the list after login, each frame gained later), and the requests to unlock, wear and give up
/// an expired frame.
/// </summary>
public class WCGIconBgkMgr
{
    private Dictionary<long, WCGIconBgk> _m_dIconBgkMap = new Dictionary<long, WCGIconBgk>();
    private UpdateIconBgkRemainTime _m_tRemainTimeTask = null;

    /// <summary>
    /// Called with a frame the player has just gained.
    /// </summary>
    public Action<WCGIconBgk> unlockDelegate;

    /// <summary>
    /// The frame of the id; null when the table has none, or, with _defaultWhenNone, the default
    /// frame of the general table.
    /// </summary>
    public WCGIconBgk getIconBgk(long _id, bool _defaultWhenNone)
    {
        WCGIconBgk iconBgk = null;
        if (_m_dIconBgkMap.TryGetValue(_id, out iconBgk))
        {
            return iconBgk;
        }

        WCGSOIconBgkRefObj refObj = WCGSingleton<WCGRefCoreMgr>.instance.iconBgkMap.getRef(_id);
        if (null != refObj)
        {
            iconBgk = new WCGIconBgk(refObj);
            _m_dIconBgkMap.Add(_id, iconBgk);
            return iconBgk;
        }

        if (!_defaultWhenNone)
        {
            return null;
        }
        long defaultId = WCGSingleton<WCGRefCoreMgr>.instance.general.default_player_icon_bgk;
        return defaultId == _id ? null : getIconBgk(defaultId, false);
    }

    /// <summary>
    /// The frames the list shows, in the table's sort order: all but the hidden ones
    /// (disable_cannot_see) that the player has not unlocked.
    /// </summary>
    public List<WCGIconBgk> getAllIconBgk()
    {
        List<WCGIconBgk> list = new List<WCGIconBgk>();
        List<WCGSOIconBgkRefObj> refList = WCGSingleton<WCGRefCoreMgr>.instance.iconBgkMap.makeNewAllRefList();
        for (int i = 0; i < refList.Count; i++)
        {
            WCGIconBgk iconBgk = getIconBgk(refList[i].id, false);
            if (null == iconBgk || (refList[i].disable_cannot_see && !iconBgk.isUnlock))
            {
                continue;
            }
            list.Add(iconBgk);
        }
        list.Sort((WCGIconBgk _a, WCGIconBgk _b) => _a.refObj.sortId.CompareTo(_b.refObj.sortId));
        return list;
    }

    //====================================================================================================
    public void reqUnlockedIconBgks()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_029_ReqIconBgkList());
    }

    public void reqUnlockIconBgk(long _id)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_030_ReqUnlockIconBgk(_id));
    }

    public void reqChgIconBgk(long _id)
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_031_ReqChgIconBgk(_id));
    }

    /// <summary>
    /// Tells the server that the frame the player wears has run out.
    /// </summary>
    public void reqLockedUsingIconBgk()
    {
        WCGGSClientListener.sendMsgByLog(WCGGSWriter_003_PlayerOp.make_033_NoticeCurIconBgkExpired());
    }

    //====================================================================================================
    /// <summary>
    /// The server's list of the unlocked frames: every frame not in it is locked (free ones stay
    /// unlocked). Starts the watch on the time of the worn frame.
    /// </summary>
    public void onRetUnlockedIconBgks(List<Common.Common_IconBgk> _iconBgks)
    {
        List<WCGSOIconBgkRefObj> refList = WCGSingleton<WCGRefCoreMgr>.instance.iconBgkMap.makeNewAllRefList();
        for (int i = 0; i < refList.Count; i++)
        {
            WCGIconBgk iconBgk = getIconBgk(refList[i].id, false);
            if (null != iconBgk)
            {
                iconBgk.setLock();
            }
        }

        if (null != _iconBgks)
        {
            for (int i = 0; i < _iconBgks.Count; i++)
            {
                if (null == _iconBgks[i])
                {
                    continue;
                }
                WCGIconBgk iconBgk = getIconBgk(_iconBgks[i].getIconBgk(), false);
                if (null != iconBgk)
                {
                    iconBgk.setUnlock(_iconBgks[i].getLeftTimeS());
                }
            }
        }

        if (null == _m_tRemainTimeTask)
        {
            _m_tRemainTimeTask = new UpdateIconBgkRemainTime();
            _m_tRemainTimeTask.deal();
        }
    }

    /// <summary>
    /// A frame the player has gained (bought or rewarded).
    /// </summary>
    public void onGainIconBgk(Common.Common_IconBgk _iconBgk)
    {
        if (null == _iconBgk)
        {
            return;
        }
        WCGIconBgk iconBgk = getIconBgk(_iconBgk.getIconBgk(), false);
        if (null == iconBgk)
        {
            return;
        }

        iconBgk.setUnlock(_iconBgk.getLeftTimeS());
        if (null != unlockDelegate)
        {
            unlockDelegate(iconBgk);
        }
    }

    public void clearAll()
    {
        _m_dIconBgkMap.Clear();
        unlockDelegate = null;
        _m_tRemainTimeTask = null;
    }
}
