/*
 * Chat message item with type and message texts. A serializable list maps each chat type to one
 * color for the type label and one for the message body.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using GarvaFen;

[Serializable]
public class WCGChatItemInfo
{
    public EWCGChatType type;               // 聊天类型
    public Color typeColor;                 // 该类型聊天消息体类型的颜色
    public Color msgColor;                  // 该类型聊天消息体内容的颜色
}

public class WCGGGUIMonoCustomBattleChatGridItem : _TALUGUIMonoGridItem
{
    public List<WCGChatItemInfo> chatItemInfoList;          // 游戏中聊天元素的颜色显示
    public Text txtChatTypeName;
    public Text txtChat;
}
