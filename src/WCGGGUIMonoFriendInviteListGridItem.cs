/*
 * Holds the widgets of one friend invite list row and two lookups over inspector-filled tables:
 * one maps a user state to a colour entry, the other maps a login platform to an invite button
 * asset. Both lookups scan linearly and return the first matching entry, or null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GarvaFen;

public class WCGGGUIMonoFriendInviteListGridItem: _TALUGUIMonoGridItem
{
	public WCGGGUIMonoPlayerIcon monoPlayerIcon;
	public Text txtPlayerState;
	public GameObject btnInvite;
	public WCGGGUIMonoGradeIcon monoGradeIcon;
	public List<WCGPlayerStateColorCfg> playerStateColorCfgList;
	public Color offlineColor;
	public Transform parentPlatformFriendInvite;
	public List<WCGGGUIPlatformFriendInviteBtnData> platformInviteBtnAssetList;
	public List<GameObject> inviteCDShow;
	public List<GameObject> inviteCDDoneShow;

	//拉取角色状态颜色与配置文件表的对应表，角色颜色由状态决定
	public WCGPlayerStateColorCfg getPlayerStateColor(EWCGUserState _state){
		// Null entries are skipped, and when several entries share a state, the first one in the
		// list wins.
		if (playerStateColorCfgList == null) {
			return null;
		}
		WCGPlayerStateColorCfg tempData = null;
		for (int i = 0; i < playerStateColorCfgList.Count; i++) {
			tempData = playerStateColorCfgList [i];
			if (tempData == null) {
				continue;
			}
			if (tempData.state == _state) {
				return tempData;
			}
		}
		return null;
	}

	/// <summary>
	/// Holds the last entry the lookup below inspected, and it stays set after the call returns.
	/// </summary>
	private WCGGGUIPlatformFriendInviteBtnData tempAssetData;
	public WCGCommonAssetPathInfo getPlatformInviteBtnAssetPathInfo(EWCGAppLoginPlatformType _type){
		// The NONE platform never maps to an invite button asset.
		if (platformInviteBtnAssetList == null || _type == EWCGAppLoginPlatformType.NONE) {
			return null;
		}
		for (int i = 0; i < platformInviteBtnAssetList.Count; i++) {
			tempAssetData = platformInviteBtnAssetList[i];
			// An entry lacking either an asset path or a window object name counts as absent, even
			// when its platform matches.
			if (tempAssetData == null||tempAssetData.asset_path_info==null||
				string.IsNullOrEmpty(tempAssetData.asset_path_info.assetPath)||
				string.IsNullOrEmpty(tempAssetData.asset_path_info.wndObjName)) {
				continue;
			}
			if (tempAssetData.platformType == _type) {
				return tempAssetData.asset_path_info;
			}
		}
		return null;
	}
}
