/*
 * Friend invite window holding the friend list grid with its open and close buttons, and the robot
 * and platform invite buttons. It also holds a default invite type, the invite tags and the
 * platform invite button prefab entries. getPlatformInviteBtnAssetPathInfo maps a login platform
 * type to the first complete prefab path entry for it, or to null when none qualifies.
 */
using GarvaFen;
using System.Collections.Generic;
using UnityEngine;

// 好友邀请窗口的界面
public class WCGGGUIMonoFriendInviteListBar : _AALBasicUIWndMono
{
    public WCGGGUIMonoFriendInviteListGrid friendListGrid;                  // 好友邀请网格
    public GameObject goFriendList;                                         // 好友网格的总节点
    public GameObject btnOpenFriendList;                                    // 打开好友列表的按钮
    public GameObject btnCloseFriendList;                                   // 关闭好友列表的按钮

    public GameObject btnInviteRoboto;                                      // 机器人好友的按钮(Invite)
    public GameObject btnInvitePP;                                          // 平台好友的按钮(Invite)

    public Transform parentPlatformFriendInvite;
    public List<WCGGGUIPlatformFriendInviteBtnData> platformInviteBtnAssetList;
    public EWCGInviteFriendType defaultInviteType;                          // 默认显示的邀请类型
    public List<WCGGGUIMonoInviteTag> inviteTagList;                        // 邀请的tag

    // 获取当前邀请类型对应的预制路径信息类
    private WCGGGUIPlatformFriendInviteBtnData tempAssetData;
    /// <summary>
    /// The field tempAssetData is overwritten on every call and still holds the last examined entry
    /// after the call returns.
    /// </summary>
    public WCGCommonAssetPathInfo getPlatformInviteBtnAssetPathInfo(EWCGAppLoginPlatformType _type)
    {
        // NONE is never matched, even if an entry is set to it.
        if (null == platformInviteBtnAssetList ||
            EWCGAppLoginPlatformType.NONE == _type)
        {
            return null;
        }

        for (int i = 0; i < platformInviteBtnAssetList.Count; ++i)
        {
            tempAssetData = platformInviteBtnAssetList[i];
            // Entries lacking path info, assetPath or wndObjName are skipped even when their
            // platform matches, so a later complete entry for that platform is used instead.
            if(null == tempAssetData ||
                null == tempAssetData.asset_path_info ||
                string.IsNullOrEmpty(tempAssetData.asset_path_info.assetPath) ||
                string.IsNullOrEmpty(tempAssetData.asset_path_info.wndObjName))
            {
                continue;
            }

            // The first complete match wins; any later entries for the same platform are never
            // reached.
            if(tempAssetData.platformType == _type)
            {
                return tempAssetData.asset_path_info;
            }
        }

        return null;
    }
}
