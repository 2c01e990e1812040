/*
 * Serializable pair of a login platform type and prefab asset path info, read by
 * getPlatformInviteBtnAssetPathInfo.
 */
using UnityEngine;
using System;

// 平台好友的选择按钮数据
[Serializable]
public class WCGGGUIPlatformFriendInviteBtnData
{
    public EWCGAppLoginPlatformType platformType;
    public WCGCommonAssetPathInfo asset_path_info;
}
