/*
 * Describes one room slot, player or AI, and serializes it into a single body: id, name, camp,
 * group and level, four status flags, AI difficulty and race, the random-race flag, a
 * length-prefixed Common_Lineup, grade, starhoner and legendscore, a length-prefixed
 * Common_VoiceSetting, and two avatar ids. GetBufSize, PutUnzipBuf and ReadUnzipBuf must all
 * follow this order. Each nested structure is written through its own GetBufSize and PutUnzipBuf
 * and read through its own ReadUnzipBuf, behind a 4-byte length that the reader uses to place
 * itself after the block. Full packages prefix two zero order bytes.
 */
namespace Common
{
	/// <summary>
	/// A player (or AI) seated in a custom room slot.
	/// </summary>
	public class ZALSALIO_CustomRoomPlayer:PelneVia._IALProtocolStructure
	{
	    //玩家id,AI为0
	    private long uid;
	    //玩家名字
	    private string name;
	    //阵营id
	    private int campId;
	    //队伍id
	    private int groupId;
	    //玩家等级
	    private int level;
	    //是否房主
	    private bool isHost;
	    //是否已准备
	    private bool isReady;
	    //是否在线
	    private bool isOnline;
	    //是否AI
	    private bool isAI;
	    //AI难度(EWCGDifficulty)
	    private int aiLevel;
	    //AI种族
	    private long aiRace;
	    //是否随机种族
	    private bool isRandomRace;
	    //阵容
	    private Common.Common_Lineup lineup;
	    //段位
	    private long grades;
	    //星级荣誉
	    private int starhoner;
	    //传奇积分
	    private long legendscore;
	    //语音设置
	    private Common.Common_VoiceSetting voiceSetting;
	    //头像id
	    private long icon;
	    //头像背景id
	    private long iconBgk;
	    public ZALSALIO_CustomRoomPlayer()
	    {
	        uid=0;
	        name=string.Empty;
	        campId=0;
	        groupId=0;
	        level=0;
	        isHost=false;
	        isReady=false;
	        isOnline=false;
	        isAI=false;
	        aiLevel=0;
	        aiRace=0;
	        isRandomRace=false;
	        // Both nested structures are created up front because GetBufSize, PutUnzipBuf and
	        // ReadUnzipBuf call into them directly, so a fresh instance can be sized, written or
	        // read at once.
	        lineup=new Common.Common_Lineup();
	        grades=0;
	        starhoner=0;
	        legendscore=0;
	        voiceSetting=new Common.Common_VoiceSetting();
	        icon=0;
	        iconBgk=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 0;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 0;
	    }
	    //玩家id,AI为0
	    public long getUid()
	    {
	        return uid;
	    }
	    //玩家id,AI为0
	    public void setUid(long _uid)
	    {
	        uid=_uid;
	    }
	    //玩家名字
	    public string getName()
	    {
	        return name;
	    }
	    //玩家名字
	    public void setName(string _name)
	    {
	        name=_name;
	    }
	    //阵营id
	    public int getCampId()
	    {
	        return campId;
	    }
	    //阵营id
	    public void setCampId(int _campId)
	    {
	        campId=_campId;
	    }
	    //队伍id
	    public int getGroupId()
	    {
	        return groupId;
	    }
	    //队伍id
	    public void setGroupId(int _groupId)
	    {
	        groupId=_groupId;
	    }
	    //玩家等级
	    public int getLevel()
	    {
	        return level;
	    }
	    //玩家等级
	    public void setLevel(int _level)
	    {
	        level=_level;
	    }
	    //是否房主
	    public bool getIsHost()
	    {
	        return isHost;
	    }
	    //是否房主
	    public void setIsHost(bool _isHost)
	    {
	        isHost=_isHost;
	    }
	    //是否已准备
	    public bool getIsReady()
	    {
	        return isReady;
	    }
	    //是否已准备
	    public void setIsReady(bool _isReady)
	    {
	        isReady=_isReady;
	    }
	    //是否在线
	    public bool getIsOnline()
	    {
	        return isOnline;
	    }
	    //是否在线
	    public void setIsOnline(bool _isOnline)
	    {
	        isOnline=_isOnline;
	    }
	    //是否AI
	    public bool getIsAI()
	    {
	        return isAI;
	    }
	    //是否AI
	    public void setIsAI(bool _isAI)
	    {
	        isAI=_isAI;
	    }
	    //AI难度(EWCGDifficulty)
	    public int getAiLevel()
	    {
	        return aiLevel;
	    }
	    //AI难度(EWCGDifficulty)
	    public void setAiLevel(int _aiLevel)
	    {
	        aiLevel=_aiLevel;
	    }
	    //AI种族
	    public long getAiRace()
	    {
	        return aiRace;
	    }
	    //AI种族
	    public void setAiRace(long _aiRace)
	    {
	        aiRace=_aiRace;
	    }
	    //是否随机种族
	    public bool getIsRandomRace()
	    {
	        return isRandomRace;
	    }
	    //是否随机种族
	    public void setIsRandomRace(bool _isRandomRace)
	    {
	        isRandomRace=_isRandomRace;
	    }
	    //阵容
	    public Common.Common_Lineup getLineup()
	    {
	        // Returns the held instance itself, and ReadUnzipBuf fills that same instance, so a
	        // reference taken earlier shows the values of the next read.
	        return lineup;
	    }
	    //阵容
	    public void setLineup(Common.Common_Lineup _lineup)
	    {
	        // The passed object is stored by reference, so later changes to it appear in the next
	        // serialization.
	        lineup=_lineup;
	    }
	    //段位
	    public long getGrades()
	    {
	        return grades;
	    }
	    //段位
	    public void setGrades(long _grades)
	    {
	        grades=_grades;
	    }
	    //星级荣誉
	    public int getStarhoner()
	    {
	        return starhoner;
	    }
	    //星级荣誉
	    public void setStarhoner(int _starhoner)
	    {
	        starhoner=_starhoner;
	    }
	    //传奇积分
	    public long getLegendscore()
	    {
	        return legendscore;
	    }
	    //传奇积分
	    public void setLegendscore(long _legendscore)
	    {
	        legendscore=_legendscore;
	    }
	    //语音设置
	    public Common.Common_VoiceSetting getVoiceSetting()
	    {
	        return voiceSetting;
	    }
	    //语音设置
	    public void setVoiceSetting(Common.Common_VoiceSetting _voiceSetting)
	    {
	        voiceSetting=_voiceSetting;
	    }
	    //头像id
	    public long getIcon()
	    {
	        return icon;
	    }
	    //头像id
	    public void setIcon(long _icon)
	    {
	        icon=_icon;
	    }
	    //头像背景id
	    public long getIconBgk()
	    {
	        return iconBgk;
	    }
	    //头像背景id
	    public void setIconBgk(long _iconBgk)
	    {
	        iconBgk=_iconBgk;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // The fixed bytes add up to 83: 8 id, 12 for three ints, 4 flags, 4 difficulty, 8
	        // race, 1 flag, 4 lineup length, 8 grade, 4 star, 8 score, 4 + 2 voice block, 8 + 8
	        // avatar ids. The total is 83 + the name's size + lineup.GetBufSize().
	        int nCount=0;
	        nCount+=8;	//玩家id,AI为0
	        nCount+=PelneVia.ALProtocolCommon.GetStringBufSize(name);	//玩家名字
	        nCount+=4;	//阵营id
	        nCount+=4;	//队伍id
	        nCount+=4;	//玩家等级
	        nCount+=1;	//是否房主
	        nCount+=1;	//是否已准备
	        nCount+=1;	//是否在线
	        nCount+=1;	//是否AI
	        nCount+=4;	//AI难度(EWCGDifficulty)
	        nCount+=8;	//AI种族
	        nCount+=1;	//是否随机种族
	        // The 4 counts the length field written before the lineup, not part of the lineup
	        // itself.
	        nCount+=4+lineup.GetBufSize();	//阵容
	        nCount+=8;	//段位
	        nCount+=4;	//星级荣誉
	        nCount+=8;	//传奇积分
	        // The voice setting body is 2 bytes, so this block always takes 4 + 2 = 6 bytes.
	        nCount+=4+voiceSetting.GetBufSize();	//语音设置
	        nCount+=8;	//头像id
	        nCount+=8;	//头像背景id
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        uid=_buf.getLong();		//玩家id,AI为0
	        name=_buf.getString();		//玩家名字
	        campId=_buf.getInt();		//阵营id
	        groupId=_buf.getInt();		//队伍id
	        level=_buf.getInt();		//玩家等级
	        // Four single-byte flags follow the three ints, and each nonzero byte reads as true.
	        isHost=(_buf.get()!=0);		//是否房主
	        isReady=(_buf.get()!=0);		//是否已准备
	        isOnline=(_buf.get()!=0);		//是否在线
	        isAI=(_buf.get()!=0);		//是否AI
	        aiLevel=_buf.getInt();		//AI难度(EWCGDifficulty)
	        aiRace=_buf.getLong();		//AI种族
	        isRandomRace=(_buf.get()!=0);		//是否随机种族
	        //阵容: 4-byte length, then the structure
	        int lineupLen=_buf.getInt();
	        // Remembers where the lineup bytes begin so the jump below is measured from there.
	        int lineupPos=_buf.getCurPos();
	        lineup.ReadUnzipBuf(_buf);
	        // The cursor is set to start + recorded length rather than left where the lineup
	        // reader stopped. If the length covers more bytes than Common_Lineup reads, the rest
	        // are skipped; if fewer, the cursor moves back. For example, a length of 40 with 32
	        // bytes read skips the last 8.
	        _buf.setPosition(lineupPos+lineupLen);
	        grades=_buf.getLong();		//段位
	        starhoner=_buf.getInt();		//星级荣誉
	        legendscore=_buf.getLong();		//传奇积分
	        //语音设置: 4-byte length, then the structure
	        int voiceSettingLen=_buf.getInt();
	        int voiceSettingPos=_buf.getCurPos();
	        voiceSetting.ReadUnzipBuf(_buf);
	        // The same jump for the voice block: with the 2-byte Common_VoiceSetting and a
	        // recorded length of 2, the cursor lands exactly where the reader stopped.
	        _buf.setPosition(voiceSettingPos+voiceSettingLen);
	        icon=_buf.getLong();		//头像id
	        iconBgk=_buf.getLong();		//头像背景id
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(uid);		//玩家id,AI为0
	        _buf.putString(name);		//玩家名字
	        _buf.putInt(campId);		//阵营id
	        _buf.putInt(groupId);		//队伍id
	        _buf.putInt(level);		//玩家等级
	        _buf.put((byte)(isHost?1:0));		//是否房主
	        _buf.put((byte)(isReady?1:0));		//是否已准备
	        _buf.put((byte)(isOnline?1:0));		//是否在线
	        _buf.put((byte)(isAI?1:0));		//是否AI
	        _buf.putInt(aiLevel);		//AI难度(EWCGDifficulty)
	        _buf.putLong(aiRace);		//AI种族
	        _buf.put((byte)(isRandomRace?1:0));		//是否随机种族
	        // The length comes from lineup.GetBufSize() just before PutUnzipBuf writes the lineup,
	        // so both must agree on its byte count for the reader's jump to land on grades.
	        _buf.putInt(lineup.GetBufSize());		//阵容
	        lineup.PutUnzipBuf(_buf);
	        _buf.putLong(grades);		//段位
	        _buf.putInt(starhoner);		//星级荣誉
	        _buf.putLong(legendscore);		//传奇积分
	        // Writes 2 as the length, then the two switch bytes.
	        _buf.putInt(voiceSetting.GetBufSize());		//语音设置
	        voiceSetting.PutUnzipBuf(_buf);
	        _buf.putLong(icon);		//头像id
	        _buf.putLong(iconBgk);		//头像背景id
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity is 2 + 83 + the name's size + the lineup's size, all taken from the current
	        // fields.
	        int nCapacity=GetBufSize()+2;
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        _buf.put(this.getMainOrder());
	        _buf.put(this.getSubOrder());
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //写入调用者的缓冲区(需已留足空间)，空缓冲区不处理
	    public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
	    {
	        if(_recBuf==null)
	        {
	            return;
	        }
	        _recBuf.put(this.getMainOrder());
	        _recBuf.put(this.getSubOrder());
	        PutUnzipBuf(_recBuf);
	    }
	    //生成数据流包(不含协议头)
	    public byte[] makePackage()
	    {
	        int nCapacity=GetBufSize();
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //解析数据流包
	    public void readPackage(byte[] _buf)
	    {
	        // The array must start at uid, without the two order bytes.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
