/*
 * Carries one ranking entry (player id, rank, name, server id, grade, star honour, legend score
 * and icon ids) as a protocol structure whose only variable-length field is the name. Unlike
 * ZALSALIO_MatchTeamMember, star honour here is a long taking 8 bytes, so the two layouts differ
 * even where fields share names. GetBufSize, PutUnzipBuf and ReadUnzipBuf follow one fixed order,
 * and full packages add two header bytes.
 */
namespace Common
{
	/// <summary>
	/// One entry of the season ranking list.
	/// </summary>
	public class ZALSALIO_RankInfo:PelneVia._IALProtocolStructure
	{
	    //玩家id
	    private long uid;
	    //排名
	    private int rank;
	    //玩家名字
	    private string playername;
	    //服务器id
	    private int serverId;
	    //段位
	    private long grades;
	    //星级荣誉
	    private long starhoner;
	    //传奇积分
	    private long legendscore;
	    //头像id
	    private long icon;
	    //头像背景id
	    private long iconBgk;
	    public ZALSALIO_RankInfo()
	    {
	        uid=0;
	        rank=0;
	        // Starts empty rather than null, so sizing and writing begin from an actual string.
	        playername=string.Empty;
	        serverId=0;
	        grades=0;
	        starhoner=0;
	        legendscore=0;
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
	    //排名
	    public int getRank()
	    {
	        return rank;
	    }
	    //排名
	    public void setRank(int _rank)
	    {
	        rank=_rank;
	    }
	    //玩家名字
	    public string getPlayername()
	    {
	        return playername;
	    }
	    //玩家名字
	    public void setPlayername(string _playername)
	    {
	        playername=_playername;
	    }
	    //服务器id
	    public int getServerId()
	    {
	        return serverId;
	    }
	    //服务器id
	    public void setServerId(int _serverId)
	    {
	        serverId=_serverId;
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
	    public long getStarhoner()
	    {
	        return starhoner;
	    }
	    //星级荣誉
	    public void setStarhoner(long _starhoner)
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
	        nCount+=4;	//排名
	        // The name's size comes from the library helper, so it varies with the string.
	        nCount+=PelneVia.ALProtocolCommon.GetStringBufSize(playername);	//玩家名字
	        nCount+=4;	//服务器id
	        nCount+=8;	//段位
	        // 8 bytes here, because starhoner is a long in this structure.
	        nCount+=8;	//星级荣誉
	        nCount+=8;	//传奇积分
	        nCount+=8;	//头像id
	        nCount+=8;	//头像背景id
	        // The fixed parts sum to 8 + 4 + 4 + 5 × 8 = 56, so the total is 56 plus the name's
	        // string size. A name costing 10 bytes gives 66.
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // Adds the 2 header bytes, giving 68 for that name.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        uid=_buf.getLong();		//玩家id
	        rank=_buf.getInt();		//排名
	        // The name sits between rank and server id, so its encoded length decides where every
	        // later field is read.
	        playername=_buf.getString();		//玩家名字
	        serverId=_buf.getInt();		//服务器id
	        grades=_buf.getLong();		//段位
	        starhoner=_buf.getLong();		//星级荣誉
	        legendscore=_buf.getLong();		//传奇积分
	        icon=_buf.getLong();		//头像id
	        iconBgk=_buf.getLong();		//头像背景id
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(uid);		//玩家id
	        _buf.putInt(rank);		//排名
	        // Must write the number of bytes GetStringBufSize reported for the same string,
	        // because makePackage's capacity is built from that figure.
	        _buf.putString(playername);		//玩家名字
	        _buf.putInt(serverId);		//服务器id
	        _buf.putLong(grades);		//段位
	        _buf.putLong(starhoner);		//星级荣誉
	        _buf.putLong(legendscore);		//传奇积分
	        _buf.putLong(icon);		//头像id
	        _buf.putLong(iconBgk);		//头像背景id
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity depends on the current name, so the name should not change between sizing
	        // and writing.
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
	        // Null is ignored. Otherwise the caller must reserve GetFullPackBufSize bytes, a
	        // number that depends on the name.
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
	        // Expects the header-less stream that begins with the player id.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
