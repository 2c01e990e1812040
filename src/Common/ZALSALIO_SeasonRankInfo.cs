/*
 * Holds five int values of a season ranking and converts them to and from an ALProtocolBuf byte
 * stream. PutUnzipBuf writes the fields in a fixed order and ReadUnzipBuf reads them back in that
 * same order, so the two must change together. GetBufSize must count the same bytes they move.
 * makePackage gives the bare 20-byte stream, while makeFullPackage puts the main and sub order
 * bytes in front, both 0 here, for 22 bytes.
 */
namespace Common
{
	/// <summary>
	/// A player's rank, grade, stars and legend score in one season.
	/// </summary>
	public class ZALSALIO_SeasonRankInfo:PelneVia._IALProtocolStructure
	{
	    //赛季id
	    private int seaonId;
	    //排名
	    private int rank;
	    //段位
	    private int grade;
	    //星数
	    private int star;
	    //传奇积分
	    private int legendScore;
	    public ZALSALIO_SeasonRankInfo()
	    {
	        // Every field is zero until a setter or ReadUnzipBuf changes it.
	        seaonId=0;
	        rank=0;
	        grade=0;
	        star=0;
	        legendScore=0;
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
	    //赛季id
	    public int getSeaonId()
	    {
	        return seaonId;
	    }
	    //赛季id
	    public void setSeaonId(int _seaonId)
	    {
	        seaonId=_seaonId;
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
	    //段位
	    public int getGrade()
	    {
	        return grade;
	    }
	    //段位
	    public void setGrade(int _grade)
	    {
	        grade=_grade;
	    }
	    //星数
	    public int getStar()
	    {
	        return star;
	    }
	    //星数
	    public void setStar(int _star)
	    {
	        star=_star;
	    }
	    //传奇积分
	    public int getLegendScore()
	    {
	        return legendScore;
	    }
	    //传奇积分
	    public void setLegendScore(int _legendScore)
	    {
	        legendScore=_legendScore;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // Five fields at 4 bytes each give 5 × 4 = 20 bytes, whatever the field values are.
	        int nCount=0;
	        nCount+=4;	//赛季id
	        nCount+=4;	//排名
	        nCount+=4;	//段位
	        nCount+=4;	//星数
	        nCount+=4;	//传奇积分
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // The 2 extra bytes are the main and sub order bytes that makeFullPackage writes
	        // before the stream.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The stream carries no field tags, so this order must match PutUnzipBuf exactly. A
	        // swapped pair would put, for example, rank values into the season id without any
	        // error.
	        seaonId=_buf.getInt();		//赛季id
	        rank=_buf.getInt();		//排名
	        grade=_buf.getInt();		//段位
	        star=_buf.getInt();		//星数
	        legendScore=_buf.getInt();		//传奇积分
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(seaonId);		//赛季id
	        _buf.putInt(rank);		//排名
	        _buf.putInt(grade);		//段位
	        _buf.putInt(star);		//星数
	        _buf.putInt(legendScore);		//传奇积分
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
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
	        // A null buffer is ignored. Otherwise the caller must leave at least 22 free bytes.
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
	        // The array must hold only the stream, as makePackage returns it, because reading
	        // starts with the season id and skips no header.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
