/*
 * Builds the client request objects for friend operations, with one static factory per request
 * type; each returns a new, filled request that the caller must send. A request carries nothing
 * (the list fetches), a single player id, a search string, or the fields of a chat message. The
 * player id goes through setUid on the application and deletion requests but through setFuid on
 * the chat, current-chat and applying-check requests. A new request must use the setter its own
 * type defines.
 */
using UnityEngine;
using Common;
using OBLANOR;
using OBLANOR.p007_FriendOp;

/// <summary>
/// 封装C2GS沙箱敏感协议，模块7
/// C2GS:Friend Op
/// </summary>
public static class WCGGSWriter_007_FriendOp {
	
	//__BEGIN__GEN_SERVICE_007_FriendOp_HERE__
    public static OBLANOR_007_001_ReqFriendList make_001_ReqFriendList() {
        OBLANOR_007_001_ReqFriendList obj_7001 = new OBLANOR_007_001_ReqFriendList();
        return obj_7001;
    }

    public static OBLANOR_007_002_ReqFriendAppList make_002_ReqFriendAppList() {
        OBLANOR_007_002_ReqFriendAppList obj_7002 = new OBLANOR_007_002_ReqFriendAppList();
        return obj_7002;
    }

    /// <summary>
    /// Accept, apply, reject, delete-recommendation and delete-friend all share this shape: one
    /// long player id and no other field.
    /// </summary>
    public static OBLANOR_007_003_ReqAcceptFriendApp make_003_ReqAcceptFriendApp(long _uid) {
        OBLANOR_007_003_ReqAcceptFriendApp obj_7003 = new OBLANOR_007_003_ReqAcceptFriendApp();
        obj_7003.setUid(_uid);
        return obj_7003;
    }

    public static OBLANOR_007_004_ReqReCommendList make_004_ReqReCommendList() {
        OBLANOR_007_004_ReqReCommendList obj_7004 = new OBLANOR_007_004_ReqReCommendList();
        return obj_7004;
    }

    public static OBLANOR_007_005_ReqApplyForAdd make_005_ReqApplyForAdd(long _uid) {
        OBLANOR_007_005_ReqApplyForAdd obj_7005 = new OBLANOR_007_005_ReqApplyForAdd();
        obj_7005.setUid(_uid);
        return obj_7005;
    }

    public static OBLANOR_007_006_ReqRejectFriendApp make_006_ReqRejectFriendApp(long _uid) {
        OBLANOR_007_006_ReqRejectFriendApp obj_7006 = new OBLANOR_007_006_ReqRejectFriendApp();
        obj_7006.setUid(_uid);
        return obj_7006;
    }

    public static OBLANOR_007_007_ReqDeleteRecommend make_007_ReqDeleteRecommend(long _uid) {
        OBLANOR_007_007_ReqDeleteRecommend obj_7007 = new OBLANOR_007_007_ReqDeleteRecommend();
        obj_7007.setUid(_uid);
        return obj_7007;
    }

    public static OBLANOR_007_008_ReqDeleteFriend make_008_ReqDeleteFriend(long _uid) {
        OBLANOR_007_008_ReqDeleteFriend obj_7008 = new OBLANOR_007_008_ReqDeleteFriend();
        obj_7008.setUid(_uid);
        return obj_7008;
    }

    /// <summary>
    /// The search text is handed over unchanged, with no trimming, length check or null check here.
    /// </summary>
    public static OBLANOR_007_009_ReqSearchAndApplyForFriend make_009_ReqSearchAndApplyForFriend(string _str) {
        OBLANOR_007_009_ReqSearchAndApplyForFriend obj_7009 = new OBLANOR_007_009_ReqSearchAndApplyForFriend();
        obj_7009.setSearchTxt(_str);
        return obj_7009;
    }

    public static OBLANOR_007_010_ReqLoadFriendChatList make_010_ReqLoadFriendChatList(long _uid) {
        OBLANOR_007_010_ReqLoadFriendChatList obj_7010 = new OBLANOR_007_010_ReqLoadFriendChatList();
        obj_7010.setFuid(_uid);
        return obj_7010;
    }

    /// <summary>
    /// Bundles the target friend id, the message text and a plain integer message type. No enum
    /// constrains the type value, so the caller must pass a value the receiver expects.
    /// </summary>
    public static OBLANOR_007_011_ReqSendFriendChat make_011_ReqSendFriendChat(long _uid, string _content, int _msgType) {
        OBLANOR_007_011_ReqSendFriendChat obj_7011 = new OBLANOR_007_011_ReqSendFriendChat();
        obj_7011.setFuid(_uid);
        obj_7011.setContent(_content);
        obj_7011.setMsgType(_msgType);
        return obj_7011;
    }

    /// <summary>
    /// Takes a single friend id through setFuid, the same way as the load-chat and send-chat
    /// requests.
    /// </summary>
    public static OBLANOR_007_012_ReqSetCurrentChatFriend make_012_ReqSetCurrentChatFriend(long _uid) {
        OBLANOR_007_012_ReqSetCurrentChatFriend obj_7012 = new OBLANOR_007_012_ReqSetCurrentChatFriend();
        obj_7012.setFuid(_uid);
        return obj_7012;
    }

    public static OBLANOR_007_013_ReqIsApplying make_013_ReqIsApplying(long _uid) {
        OBLANOR_007_013_ReqIsApplying obj_7013 = new OBLANOR_007_013_ReqIsApplying();
        obj_7013.setFuid(_uid);
        return obj_7013;
    }

    /// <summary>
    /// Like the friend-list and application-list requests, this one has no fields to fill.
    /// </summary>
    public static OBLANOR_007_014_ReqRecentGameList make_014_ReqRecentGameList() {
        OBLANOR_007_014_ReqRecentGameList obj_7014 = new OBLANOR_007_014_ReqRecentGameList();
        return obj_7014;
    }

	//__END__GEN_SERVICE_007_FriendOp_HERE__
}// end of WCGGSWriter_007_FriendOp
