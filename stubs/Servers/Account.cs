// Stand-in for the game's servers: what the servers keep in memory for one account (login,
// player, cards, bag, mails, friends, guild, shops, PVE, client data), changed by the requests and
// read back by later ones. Gone when the program ends.
using System.Collections.Generic;
using Common;
using PelneVia;

namespace WCG.Servers
{
    public class Account
    {
        public class Mail
        {
            public ZALSALIO_MailBrief brief;
            public ZALSALIO_MailDetails details;
        }

        public class ShopState
        {
            /// <summary>
            /// When the stock is refreshed next (seconds since 1970).
            /// </summary>
            public long nextRefreshSec;
            public Dictionary<long, int> buyTimes = new Dictionary<long, int>();
        }

        // login
        public long uid;
        public string userName;
        public string password;
        // made by a platform sign-in: its password is the token of the last sign-in
        public bool isPlatformAccount;
        public string loginToken;
        public string gateCheckCode;
        public string reloginKey;
        public string chatCheckCode;

        // player
        public string playerName;
        public long createTimeSec;
        public int lastLogoutTimeSec;
        public Dictionary<int, long> currencies = new Dictionary<int, long>();
        public Dictionary<int, long> playerParams = new Dictionary<int, long>();
        public bool isMicroOn;
        public bool isSpeakerOn = true;
        public List<long> icons = new List<long>();
        public string bindingMail = string.Empty;
        public List<string> usedGiftCodes = new List<string>();
        public List<long> iconBgks = new List<long>();
        public List<ZALSALIO_BuffInfo> buffs = new List<ZALSALIO_BuffInfo>();
        public List<ZALSALIO_Skininfo> skins = new List<ZALSALIO_Skininfo>();
        /// <summary>
        /// When each skin held for a time runs out (seconds since 1970); a skin held for ever has
        /// none.
        /// </summary>
        public Dictionary<long, int> skinEndSec = new Dictionary<long, int>();

        // daily rewards (days since 1970, UTC)
        public int dailyGradeRewardDay = -1;
        public int firstWinDay = -1;
        public int firstWinRewardDay = -1;
        public long firstWinLvl = 1;

        // ranked seasons: the last ended season that reset the account's grades, and the last
        // whose reward it took
        public int seasonReset;
        public int seasonRewardTaken;

        // lineups: (teamConfigID, raceId) -> lineup
        public long selectedRace;
        public long selectedTeamConfigID;
        public Dictionary<KeyValuePair<long, long>, Common_Lineup> lineups = new Dictionary<KeyValuePair<long, long>, Common_Lineup>();

        public Dictionary<long, ZALSALIO_PlayerCardInfo> cards = new Dictionary<long, ZALSALIO_PlayerCardInfo>();
        public Dictionary<long, ZALSALIO_BagItemInfo> bagItems = new Dictionary<long, ZALSALIO_BagItemInfo>();
        public List<Mail> mails = new List<Mail>();
        public Dictionary<int, byte[]> clientData = new Dictionary<int, byte[]>();
        public Dictionary<int, ShopState> shops = new Dictionary<int, ShopState>();
        public List<ZALSALIO_SummonInfo> summons = new List<ZALSALIO_SummonInfo>();
        public List<long> battleQuickMessages = new List<long>();
        // the feedback sent from the settings, oldest first
        public List<OBLANOR.p003_NormalOp.OBLANOR_003_036_ReqQuickFeedBack> feedbacks = new List<OBLANOR.p003_NormalOp.OBLANOR_003_036_ReqQuickFeedBack>();

        // friends: friend uid -> time added (seconds); the uids whose application waits for this
        // account; the uids this account dropped from its recommendations; the chat lines
        public Dictionary<long, int> friends = new Dictionary<long, int>();
        public List<long> friendApps = new List<long>();
        public List<long> droppedRecommends = new List<long>();
        public List<Common_FriendChatInfo> friendChats = new List<Common_FriendChatInfo>();
        public Dictionary<long, int> unreadChats = new Dictionary<long, int>();
        public long currentChatFriend;

        // guild
        public long guildId;
        public List<long> guildApplies = new List<long>();
        public int nextJoinGuildSec;
        public int lastGuildSignDay = -1;
        // when it may ask for cards next (seconds); the day its donate points were refilled; the
        // time tag of the newest donation to it that its player has seen
        public int nextDonateReqSec;
        public int donatePointDay = -1;
        public int lastDonateLogTimeTag;

        // progress
        public List<ZALSALIO_TaskInfo> tasks = new List<ZALSALIO_TaskInfo>();
        // the day its daily tasks were dealt; task instance id -> the task row offered for it
        public int taskDay = -1;
        public Dictionary<long, long> taskReplaces = new Dictionary<long, long>();
        public int taskActiveBoxFetched;
        public List<Common_ActivityInfo> activities = new List<Common_ActivityInfo>();
        public List<Common_AchieveInfo> achieves = new List<Common_AchieveInfo>();
        public List<Common_EquitableArenaInfo> arenas = new List<Common_EquitableArenaInfo>();
        // the growth stages whose reward was taken
        public List<long> growthRewardsTaken = new List<long>();

        // PVE
        public Dictionary<long, int> pveLevelStars = new Dictionary<long, int>();
        public Dictionary<long, int> pveChapterRewards = new Dictionary<long, int>();
        public long curPveLevel;

        // state (EWCGUserState / EWCGUserTeamState values)
        public int actionState;
        public long actionStateTime;
        public int searchMatchType;
        public int teamState;
        public long teamStateTime;
        /// <summary>
        /// The battles the account played or watched, oldest first.
        /// </summary>
        public List<BattleRecord> battleRecords = new List<BattleRecord>();
        /// <summary>
        /// Casual id -> the account's record of that casual match.
        /// </summary>
        public Dictionary<long, ZALSALIO_CasualStatInfo> casualStats = new Dictionary<long, ZALSALIO_CasualStatInfo>();

        // connection
        /// <summary>
        /// The messages received from the client that it keeps to send again after a relogin.
        /// </summary>
        public int receivedMsgCount;
        public ClientSession session;
        public ClientSession chatSession;
        public long chatSessionId;
        public int chatSessionIdx;
        /// <summary>
        /// Players this account reported in the chat: uid -> the end (seconds) of the wait before
        /// it may report them again.
        /// </summary>
        public Dictionary<long, int> chatReportEndTimes = new Dictionary<long, int>();

        public bool isOnline { get { return null != session; } }

        public long getParam(int _index)
        {
            long _value;
            return playerParams.TryGetValue(_index, out _value) ? _value : 0;
        }

        public long getCurrency(int _type)
        {
            long _value;
            return currencies.TryGetValue(_type, out _value) ? _value : 0;
        }

        /// <summary>
        /// Sends to the account's game session; nothing when it is offline.
        /// </summary>
        public void send(_IALProtocolStructure _msg)
        {
            if (null != session)
                session.send(_msg);
        }
    }
}
