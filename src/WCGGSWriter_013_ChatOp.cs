/*
 * Builds chat packets: a team chat message, a request for battle quick-message info, and a change
 * to that id list. Each method returns a new packet and keeps no state.
 */
using System.Collections.Generic;
using OBLANOR;
using OBLANOR.p013_ChatOp;

public static class WCGGSWriter_013_ChatOp
{
    public static OBLANOR_013_001_ReqTeamChat make_001_ReqTeamChat(string _context,int _type,EWCGChatUIView _chatUIView)
    {
        OBLANOR_013_001_ReqTeamChat retPack = new OBLANOR_013_001_ReqTeamChat();
        retPack.setText(_context);
        retPack.setType(_type);
        // The view enum is cast to int for setLocation.
        retPack.setLocation((int)_chatUIView);
        return retPack;
    }

    public static OBLANOR_013_020_ReqBattleQuickMessageInfo make_020_ReqBattleQuickMessageInfo()
    {
        return new OBLANOR_013_020_ReqBattleQuickMessageInfo();
    }

    public static OBLANOR_013_021_ReqChangeBattleQuickMessageInfo make_021_ReqChangeBattleQuickMessageInfo(List<long> _idList)
    {
        OBLANOR_013_021_ReqChangeBattleQuickMessageInfo packet = new OBLANOR_013_021_ReqChangeBattleQuickMessageInfo();
        // Ids are added one by one in list order. An empty list gives a packet with no ids, and a
        // null list throws at _idList.Count.
        for (int i = 0; i < _idList.Count; ++i)
        {
            packet.addIdList(_idList[i]);
        }
        return packet;
    }
}
