/*
 * Battle opponent used by the test battle stage. It passes the stage's dungeon ref and fixed
 * settings to the base constructor and keeps the given uid. It counts as the current player when
 * that uid matches the logged-in account, shows a fixed name and no head or rank images, and takes
 * the icon background from the current player info.
 */
using UnityEngine;

public class WCGTestOpponent : _AWCGOpponent
{
    public WCGTestOpponent(WCGGStageBattleTest _battleStage, long _uid, int _groupId)
        : base(_battleStage.BattleMgr.DungeonRef, 3000, 1, _groupId, null, null, false, EWCGDifficulty.NONE, 0, null)
    {
        _m_lUid = _uid;
    }

    public override bool isCurPlayer
    {
        get
        {
            // The current account's UID is compared with the uid given to the constructor.
            return WCGSingleton<LANRARIAAccountMgr>.instance.UID == _m_lUid;
        }
    }

    public override WCGGTextureIndex playerHeadPic { get { return null; } }
    public override string PlayerRankName { get { return null; } }
    public override WCGGTextureIndex playerRankPic { get { return null; } }
    public override string playerName { get { return "WCG"; } }

    public override WCGIconBgk iconBgk
    {
        get
        {
            // The background comes from the local player's info regardless of which uid this
            // opponent has.
            return WCGSingleton<WCGPlayerMgr>.instance.playerInfo.curIconBgk;
        }
    }
}
