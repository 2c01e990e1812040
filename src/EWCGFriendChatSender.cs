/*
 * Who sent a friend chat line: the player, a friend, or NONE.
 */
using UnityEngine;

public enum EWCGFriendChatSender
{
    NONE = 0,
    PLAYER,         //自己
    FRIEND          //好友
}
