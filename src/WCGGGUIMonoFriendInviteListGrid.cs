/*
 * Friend invite grid with title and online-info texts, and per-invite-type groups of objects for
 * when a type has no friends. getDataForType returns the first non-null group matching a type, or
 * null. resetAllInviteShow passes false to setNotHaveShow on each non-null group.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GarvaFen;
using System;

// 不同展现类型
[Serializable]
public class WCGIniviteNotHaveShowForTypeData
{
    public EWCGInviteFriendType inviteFriendType;
    public List<GameObject> notHaveshowList;

    // 设置无数据时的显示效果
    public void setNotHaveShow(bool _isNotHave)
    {
        // Forwards the flag for the whole list in one ALUGUICommon.setGameObjEnable call; true
        // marks the type as having no data.
        ALUGUICommon.setGameObjEnable(notHaveshowList, _isNotHave);
    }
}


// 好友邀请界面的网格容器
public class WCGGGUIMonoFriendInviteListGrid: _TALUGUIMonoContainerWnd<WCGGGUIMonoFriendInviteListGridItem>
{
    public Text txtFriendTitle;                                     // 好友名称头部
    public Text txtFriendOnlineInfo;                                // 好友在线信息
    public List<WCGIniviteNotHaveShowForTypeData> notHaveShowDataList;          // 好友为0时的显示数据

    // 获取对应类型的数据
    public WCGIniviteNotHaveShowForTypeData getDataForType(EWCGInviteFriendType _fInviteType)
    {
        // A null list returns null, the same as no matching type, so callers must null-check
        // before calling setNotHaveShow.
        if (null == notHaveShowDataList)
        {
            return null;
        }

        WCGIniviteNotHaveShowForTypeData _tempFriendData = null;
        for(int i = 0; i < notHaveShowDataList.Count; ++i)
        {
            _tempFriendData = notHaveShowDataList[i];
            if(null == _tempFriendData)
            {
                continue;
            }

            // If a type appears twice, only its first group in list order is returned, so later
            // groups are never toggled through this method; resetAllInviteShow still reaches them.
            if(_tempFriendData.inviteFriendType == _fInviteType)
            {
                return _tempFriendData;
            }
        }

        return null;
    }

    ///<summary>
    /// 重置到没有按钮的状态
    ///</summary>
    public void resetAllInviteShow()
    {
        if (null == notHaveShowDataList)
        {
            return;
        }

        WCGIniviteNotHaveShowForTypeData _tempFriendData = null;
        for (int i = 0; i < notHaveShowDataList.Count; ++i)
        {
            _tempFriendData = notHaveShowDataList[i];
            if (null == _tempFriendData)
            {
                continue;
            }

            _tempFriendData.setNotHaveShow(false);
        }
    }
}
