/*
 * Modes for the friend window; EDIT is the only one besides NONE.
 */
using UnityEngine;

public enum EWCGFriendGUIOpMode
{
    NONE = 0,
    EDIT,           //编辑状态，可删除好友    
}
