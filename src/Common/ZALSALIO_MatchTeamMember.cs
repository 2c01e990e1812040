/*
 * Carries one match-team member's data (id, name, level, ready and online flags, line-up, ranking
 * values, voice setting and icon ids) as a binary protocol structure. GetBufSize predicts the byte
 * count, PutUnzipBuf writes the fields in a fixed order, and ReadUnzipBuf reads them back in that
 * same order, so these three methods must change together. The nested line-up and voice setting
 * are each written behind a 4-byte length, which lets the reader realign after them. The
 * makeFullPackage variants add a two-byte header, while makePackage and readPackage work on the
 * bare field stream.
 */
namespace Common
{
	/// <summary>
	/// One member of the player's match team.
	/// </summary>
	public class ZALSALIO_MatchTeamMember:PelneVia._IALProtocolStructure
	{
	    //玩家id
	    private long uid;
	    //玩家名字
	    private string cname;
	    //玩家等级
	    private int level;
	    //是否已准备
	    private bool isReady;
	    //是否在线
	    private bool isOnline;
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
	    /// <summary>
	    /// Nested structures start as fresh instances, not null, because sizing and writing call
	    /// their GetBufSize and PutUnzipBuf directly with no null check.
	    /// </summary>
	    public ZALSALIO_MatchTeamMember()
	    {
	        uid=0;
	        cname=string.Empty;
	        level=0;
	        isReady=false;
	        isOnline=false;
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
	    //玩家id
	    public long getUid()
	    {
	        return uid;
	    }
	    //玩家id
	    public void setUid(long _uid)
	    {
	        uid=_uid;
	    }
	    //玩家名字
	    public string getCname()
	    {
	        return cname;
	    }
	    //玩家名字
	    public void setCname(string _cname)
	    {
	        cname=_cname;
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
	    //阵容
	    public Common.Common_Lineup getLineup()
	    {
	        return lineup;
	    }
	    //阵容
	    public void setLineup(Common.Common_Lineup _lineup)
	    {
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
	        int nCount=0;
	        nCount+=8;	//玩家id
	        nCount+=PelneVia.ALProtocolCommon.GetStringBufSize(cname);	//玩家名字
	        nCount+=4;	//玩家等级
	        nCount+=1;	//是否已准备
	        nCount+=1;	//是否在线
	        // Four bytes for the length prefix that PutUnzipBuf writes, plus the line-up's own
	        // encoded size.
	        nCount+=4+lineup.GetBufSize();	//阵容
	        nCount+=8;	//段位
	        nCount+=4;	//星级荣誉
	        nCount+=8;	//传奇积分
	        nCount+=4+voiceSetting.GetBufSize();	//语音设置
	        nCount+=8;	//头像id
	        nCount+=8;	//头像背景id
	        // The fixed parts add up to 58 bytes. The total is 58 plus the name's string size plus
	        // the line-up and voice-setting sizes; if those three were 10, 20 and 6 bytes, the
	        // result would be 94.
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // Adds the two header bytes (main and sub order) that makeFullPackage writes before
	        // the fields.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        uid=_buf.getLong();		//玩家id
	        cname=_buf.getString();		//玩家名字
	        level=_buf.getInt();		//玩家等级
	        // Any nonzero byte reads as true, and PutUnzipBuf only ever writes 1 or 0.
	        isReady=(_buf.get()!=0);		//是否已准备
	        isOnline=(_buf.get()!=0);		//是否在线
	        //阵容: 4-byte length, then the structure
	        int lineupLen=_buf.getInt();
	        // Records where the line-up data begins, just past its length prefix.
	        int lineupPos=_buf.getCurPos();
	        lineup.ReadUnzipBuf(_buf);
	        // Jumps to start plus declared length, so the next field is read at the right place
	        // even if Common_Lineup's reader consumed a different number of bytes. For example,
	        // start 40 with length 20 always resumes at 60.
	        _buf.setPosition(lineupPos+lineupLen);
	        grades=_buf.getLong();		//段位
	        starhoner=_buf.getInt();		//星级荣誉
	        legendscore=_buf.getLong();		//传奇积分
	        //语音设置: 4-byte length, then the structure
	        int voiceSettingLen=_buf.getInt();
	        int voiceSettingPos=_buf.getCurPos();
	        voiceSetting.ReadUnzipBuf(_buf);
	        // Same realignment for the voice setting, done before the two icon ids are read.
	        _buf.setPosition(voiceSettingPos+voiceSettingLen);
	        icon=_buf.getLong();		//头像id
	        iconBgk=_buf.getLong();		//头像背景id
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(uid);		//玩家id
	        _buf.putString(cname);		//玩家名字
	        _buf.putInt(level);		//玩家等级
	        _buf.put((byte)(isReady?1:0));		//是否已准备
	        _buf.put((byte)(isOnline?1:0));		//是否在线
	        // The prefix is the line-up's GetBufSize, so the reader's jump is only correct if that
	        // value equals what lineup.PutUnzipBuf actually writes.
	        _buf.putInt(lineup.GetBufSize());		//阵容
	        lineup.PutUnzipBuf(_buf);
	        _buf.putLong(grades);		//段位
	        _buf.putInt(starhoner);		//星级荣誉
	        _buf.putLong(legendscore);		//传奇积分
	        _buf.putInt(voiceSetting.GetBufSize());		//语音设置
	        voiceSetting.PutUnzipBuf(_buf);
	        _buf.putLong(icon);		//头像id
	        _buf.putLong(iconBgk);		//头像背景id
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity is exactly the header plus GetBufSize, so the size count must cover every
	        // byte written below.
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
	        // A null buffer is ignored silently. Otherwise the caller's buffer must already have
	        // GetFullPackBufSize bytes free from its current position.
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
	        // No header is read here, so the bytes should be the bare stream from makePackage, not
	        // a full package.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
