// Stand-in for the game's servers: one guild as the game server keeps it in memory (its info,
// members and their posts, waiting applications, chat lines, card donation requests and the log of
// the donations made to them).
using System.Collections.Generic;
using Common;

namespace WCG.Servers
{
    public class Guild
    {
        public class Apply
        {
            public long sId;
            public long uid;
        }

        /// <summary>
        /// A member's request for cards of one kind: how many it asks for and who gave how many.
        /// </summary>
        public class DonateReq
        {
            public long id;
            public long uid;
            public long cardId;
            public int limit;
            public int timeTag;
            public Dictionary<long, int> donors = new Dictionary<long, int>();

            public int count
            {
                get
                {
                    int _count = 0;
                    foreach (int _n in donors.Values)
                        _count += _n;
                    return _count;
                }
            }
        }

        public long guildId;
        public string name;
        public long icon;
        public string manifesto;
        public long national;
        public long joinGrades;
        public int joinLimit;
        public int level = 1;
        public int exp;
        public int createTimeSec;
        /// <summary>
        /// Member uid -> post (EWCGGuildPost: 1 master, 10 member), in joining order.
        /// </summary>
        public List<KeyValuePair<long, int>> members = new List<KeyValuePair<long, int>>();
        public List<Apply> applies = new List<Apply>();
        public List<Common_GuildChatInfo> chats = new List<Common_GuildChatInfo>();
        public List<DonateReq> donateReqs = new List<DonateReq>();
        /// <summary>
        /// The donations made, each with the uid of the member who asked for it, oldest first.
        /// </summary>
        public List<KeyValuePair<long, Common_GuildDonateInfo>> donateLogs = new List<KeyValuePair<long, Common_GuildDonateInfo>>();

        public int getPost(long _uid)
        {
            for (int i = 0; i < members.Count; i++)
            {
                if (members[i].Key == _uid)
                    return members[i].Value;
            }
            return 0;
        }

        public void setPost(long _uid, int _post)
        {
            for (int i = 0; i < members.Count; i++)
            {
                if (members[i].Key == _uid)
                {
                    members[i] = new KeyValuePair<long, int>(_uid, _post);
                    return;
                }
            }
            members.Add(new KeyValuePair<long, int>(_uid, _post));
        }

        public bool removeMember(long _uid)
        {
            return members.RemoveAll(_m => _m.Key == _uid) > 0;
        }

        public Common_GuildInfo makeInfo()
        {
            Common_GuildInfo _info = new Common_GuildInfo();
            _info.setGuildId(guildId);
            _info.setGuildName(name);
            _info.setGuildIcon(icon);
            _info.setManifesto(manifesto);
            _info.setNational(national);
            _info.setJoinGrades(joinGrades);
            _info.setJoinLimit(joinLimit);
            _info.setMemberCnt(members.Count);
            _info.setLevel(level);
            _info.setExp(exp);
            _info.setCreateTime(createTimeSec);
            return _info;
        }
    }
}
