/*
 * Reports a team member's changed grade under main order 2 and sub order 50. The payload is an
 * 8-byte player id, two 4-byte ints for grade and star honour, and an 8-byte legend score. The
 * fields are written, read and counted in that fixed order, so all three methods must change
 * together when a field is added.
 */
namespace ZALSALIO.p002_MatchOp
{
	/// <summary>
	/// A team member's grade changed.
	/// </summary>
	public class ZALSALIO_002_050_OnTeamMemberGradeChged:PelneVia._IALProtocolStructure
	{
	    //玩家id
	    private long uid;
	    //段位
	    private int grades;
	    //星级荣誉
	    private int starHoner;
	    //传奇积分
	    private long lengendscore;
	    public ZALSALIO_002_050_OnTeamMemberGradeChged()
	    {
	        // All four values start at zero until they are set.
	        uid=0;
	        grades=0;
	        starHoner=0;
	        lengendscore=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 2;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 50;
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
	    //段位
	    public int getGrades()
	    {
	        return grades;
	    }
	    //段位
	    public void setGrades(int _grades)
	    {
	        grades=_grades;
	    }
	    //星级荣誉
	    public int getStarHoner()
	    {
	        return starHoner;
	    }
	    //星级荣誉
	    public void setStarHoner(int _starHoner)
	    {
	        starHoner=_starHoner;
	    }
	    //传奇积分
	    public long getLengendscore()
	    {
	        return lengendscore;
	    }
	    //传奇积分
	    public void setLengendscore(long _lengendscore)
	    {
	        lengendscore=_lengendscore;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // 8 + 4 + 4 + 8 gives a fixed 24-byte payload, or 26 bytes as a full package.
	        int nCount=0;
	        nCount+=8;	//玩家id
	        nCount+=4;	//段位
	        nCount+=4;	//星级荣誉
	        nCount+=8;	//传奇积分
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
	        // Fields are read back in the order PutUnzipBuf writes them; swapping the two ints
	        // would silently mix up grade and star honour, since both are 4 bytes.
	        uid=_buf.getLong();		//玩家id
	        grades=_buf.getInt();		//段位
	        starHoner=_buf.getInt();		//星级荣誉
	        lengendscore=_buf.getLong();		//传奇积分
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // Writes the id, grade, star honour and legend score, each at its fixed width.
	        _buf.putLong(uid);		//玩家id
	        _buf.putInt(grades);		//段位
	        _buf.putInt(starHoner);		//星级荣誉
	        _buf.putLong(lengendscore);		//传奇积分
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity is exact: the 24 payload bytes plus the two order bytes, which are put
	        // first.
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
	            // Returns with nothing written when no buffer is given.
	            return;
	        }
	        _recBuf.put(this.getMainOrder());
	        _recBuf.put(this.getSubOrder());
	        PutUnzipBuf(_recBuf);
	    }
	    //生成数据流包(不含协议头)
	    public byte[] makePackage()
	    {
	        // Builds the payload only, 24 bytes with no order bytes, for use with readPackage.
	        int nCapacity=GetBufSize();
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //解析数据流包
	    public void readPackage(byte[] _buf)
	    {
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
