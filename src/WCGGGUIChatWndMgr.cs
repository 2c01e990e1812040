/*
 * Provides one shared manager whose load list holds the chat window and the chat-player window.
 */
using System.Collections.Generic;
using UnityEngine;

public class WCGGGUIChatWndMgr : GarvaFen._AALUIWndMgr {
    /// <summary>
    /// Has no null check; it returns the field the static initializer set.
    /// </summary>
    public static WCGGGUIChatWndMgr instance {
        get {
            return _g_instance;
        }
    }
    protected WCGGGUIChatWndMgr() : base(false) {
    }
    protected override void _getLoadObjList(List<GarvaFen._AALBasicLoadObj> _recList) {
        if (_recList == null)
        {
            return;
        }
        _recList.Add(WCGGUIWndChat.instance);
        _recList.Add (WCGGUIWndChatPlayer.instance);
    }

    static WCGGGUIChatWndMgr _g_instance = new WCGGGUIChatWndMgr();
}
