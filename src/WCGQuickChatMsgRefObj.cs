/*
 * Defines quick chat message rows keyed by id, each with its text and the chat views it appears
 * in. A set class exposes the shared bundle path and the "quick_chat_msg" object name.
 */
using System;
using System.Collections.Generic;
using GarvaFen;
using UnityEngine;

[Serializable]
public class WCGQuickChatMsgRefObj : _IALBasicRefObj
{
    public long id;
    public string message_text;
    public List<EWCGChatUIView> chat_ui_view;         //-- 常用语的显示界面，列表中允许存在同一枚举值

    #region _IALBasicRefObj implementation
    public long _refId
    {
        get
        {
            return id;
        }
    }
    #endregion

}
public class WCGSOQuickChatMsgRefSet : _TALSOBasicRefSet<WCGQuickChatMsgRefObj>
{
    #region _IALSOBasicRefSet implementation
    public static string assetPath
    {
        get
        {
            return "refdata/game_refdata.unity3d";
        }
    }

    public static string objName
    {
        get
        {
            return "quick_chat_msg";
        }
    }
    #endregion
}
