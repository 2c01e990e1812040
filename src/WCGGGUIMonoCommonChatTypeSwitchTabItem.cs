/*
 * Chat tab item whose toggle and button are tagged with one chat type and a list of room chat
 * types.
 */
using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

using System.Collections.Generic;

// 快捷聊天界面的bar页签项
public class WCGGGUIMonoCommonChatTypeSwitchTabItem : _AALBasicUIWndMono
{
    public List<EWCGRoomChatType> roomChatType;
    public GameObject   btnSelect;
    public EWCGChatType chatType;
    public Toggle tgeSelect;
}
