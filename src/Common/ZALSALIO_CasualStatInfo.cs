/*
 * Stores one casual-mode record: mode id, wins, win streak, losses, loss streak and draws.
 * GetBufSize, PutUnzipBuf and ReadUnzipBuf treat them in that order as one 8-byte id followed by
 * five 4-byte ints, for a fixed 28-byte body. The package methods wrap those: makeFullPackage adds
 * two zero order bytes for 30 bytes, makePackage returns the body alone, and readPackage parses a
 * body.
 */
namespace Common
{
	/// <summary>
	/// A player's record in one casual (random card) mode.
	/// </summary>
	public class ZALSALIO_CasualStatInfo:PelneVia._IALProtocolStructure
	{
	    //休闲模式id
	    private long casualId;
	    //胜场数
	    private int win;
	    //连胜数
	    private int serialWin;
	    //负场数
	    private int lose;
	    //连败数
	    private int serialLose;
	    //平局数
	    private int draw;
	    public ZALSALIO_CasualStatInfo()
	    {
	        // The id and every count start at 0, and a new record sends those zeros until the
	        // setters run.
	        casualId=0;
	        win=0;
	        serialWin=0;
	        lose=0;
	        serialLose=0;
	        draw=0;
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
	    //休闲模式id
	    public long getCasualId()
	    {
	        return casualId;
	    }
	    //休闲模式id
	    public void setCasualId(long _casualId)
	    {
	        casualId=_casualId;
	    }
	    //胜场数
	    public int getWin()
	    {
	        return win;
	    }
	    //胜场数
	    public void setWin(int _win)
	    {
	        win=_win;
	    }
	    //连胜数
	    public int getSerialWin()
	    {
	        return serialWin;
	    }
	    //连胜数
	    public void setSerialWin(int _serialWin)
	    {
	        serialWin=_serialWin;
	    }
	    //负场数
	    public int getLose()
	    {
	        return lose;
	    }
	    //负场数
	    public void setLose(int _lose)
	    {
	        lose=_lose;
	    }
	    //连败数
	    public int getSerialLose()
	    {
	        return serialLose;
	    }
	    //连败数
	    public void setSerialLose(int _serialLose)
	    {
	        serialLose=_serialLose;
	    }
	    //平局数
	    public int getDraw()
	    {
	        return draw;
	    }
	    //平局数
	    public void setDraw(int _draw)
	    {
	        draw=_draw;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // 8 for the id plus 5 × 4 for the counts gives 28 bytes, whatever the values are.
	        int nCount=0;
	        nCount+=8;	//休闲模式id
	        nCount+=4;	//胜场数
	        nCount+=4;	//连胜数
	        nCount+=4;	//负场数
	        nCount+=4;	//连败数
	        nCount+=4;	//平局数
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
	        casualId=_buf.getLong();		//休闲模式id
	        // Total and streak fields alternate (win, serialWin, lose, serialLose, draw); all are
	        // ints, so a swapped read would not show at the byte level.
	        win=_buf.getInt();		//胜场数
	        serialWin=_buf.getInt();		//连胜数
	        lose=_buf.getInt();		//负场数
	        serialLose=_buf.getInt();		//连败数
	        draw=_buf.getInt();		//平局数
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The write order must stay identical to the read order above: the id first as a long,
	        // then the five ints.
	        _buf.putLong(casualId);		//休闲模式id
	        _buf.putInt(win);		//胜场数
	        _buf.putInt(serialWin);		//连胜数
	        _buf.putInt(lose);		//负场数
	        _buf.putInt(serialLose);		//连败数
	        _buf.putInt(draw);		//平局数
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity is 28 + 2 = 30; the buffer holds main order 0, sub order 0, then the body.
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
	        // Writes into the caller's buffer at its current position and allocates nothing here.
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
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
