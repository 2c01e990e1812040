/*
 * Moves one statistic record, a type code plus win, loss and draw counts, as four 4-byte ints in a
 * fixed 16-byte body. GetBufSize, PutUnzipBuf and ReadUnzipBuf keep the same field order: type,
 * win, lose, draw; the other methods only wrap these. makeFullPackage adds two zero order bytes
 * for 18 bytes in all, while makePackage and readPackage use the body only.
 */
namespace Common
{
	/// <summary>
	/// One ranked battle statistic of a player: wins, losses and draws of one statistic type.
	/// </summary>
	public class ZALSALIO_BattleStatInfo:PelneVia._IALProtocolStructure
	{
	    //统计类型(EBattleStastic)
	    private int statType;
	    //胜场数
	    private int win;
	    //负场数
	    private int lose;
	    //平局数
	    private int draw;
	    public ZALSALIO_BattleStatInfo()
	    {
	        // statType starts at 0 like the counts, so an unset record carries type code 0.
	        statType=0;
	        win=0;
	        lose=0;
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
	    //统计类型(EBattleStastic)
	    public int getStatType()
	    {
	        return statType;
	    }
	    //统计类型(EBattleStastic)
	    public void setStatType(int _statType)
	    {
	        statType=_statType;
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
	        // Four ints at 4 bytes each give 16 bytes, whatever the values are.
	        int nCount=0;
	        nCount+=4;	//统计类型(EBattleStastic)
	        nCount+=4;	//胜场数
	        nCount+=4;	//负场数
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
	        // The type is read first; since all four fields have the same size, swapping any two
	        // reads here would silently exchange their values.
	        statType=_buf.getInt();		//统计类型(EBattleStastic)
	        win=_buf.getInt();		//胜场数
	        lose=_buf.getInt();		//负场数
	        draw=_buf.getInt();		//平局数
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(statType);		//统计类型(EBattleStastic)
	        _buf.putInt(win);		//胜场数
	        _buf.putInt(lose);		//负场数
	        _buf.putInt(draw);		//平局数
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity is 16 + 2 = 18 bytes: main order 0, sub order 0, then the four ints.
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
	        // Header and body are appended at the buffer's current position, so several structures
	        // can be written one after another into the same buffer.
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
