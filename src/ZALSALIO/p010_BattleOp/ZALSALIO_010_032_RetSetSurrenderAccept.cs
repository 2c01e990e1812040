/*
 * Carries a group's answer to a surrender: tick, group id and a one-byte accept flag, in a fixed
 * body. PutUnzipBuf and ReadUnzipBuf fix the order of these fields and are shared by every builder
 * and reader in the class. A full package adds the order bytes 10 and 32 ahead of the body.
 */
namespace ZALSALIO.p010_BattleOp
{
	/// <summary>
	/// A group accepted or refused the surrender at the given battle tick.
	/// </summary>
	public class ZALSALIO_010_032_RetSetSurrenderAccept:PelneVia._IALProtocolStructure
	{
	    //操作的战斗帧时间
	    private long opBattleTickTime;
	    //队伍id
	    private int groupId;
	    //是否同意
	    private bool isAccept;
	    public ZALSALIO_010_032_RetSetSurrenderAccept()
	    {
	        opBattleTickTime=0;
	        groupId=0;
	        // The flag defaults to false, so an unset answer goes out as a refusal byte of 0.
	        isAccept=false;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 10;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        // Sub order 32 is the second header byte.
	        return 32;
	    }
	    //操作的战斗帧时间
	    public long getOpBattleTickTime()
	    {
	        return opBattleTickTime;
	    }
	    //操作的战斗帧时间
	    public void setOpBattleTickTime(long _opBattleTickTime)
	    {
	        opBattleTickTime=_opBattleTickTime;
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
	    //是否同意
	    public bool getIsAccept()
	    {
	        return isAccept;
	    }
	    //是否同意
	    public void setIsAccept(bool _isAccept)
	    {
	        isAccept=_isAccept;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=8;	//操作的战斗帧时间
	        nCount+=4;	//队伍id
	        // The bool takes a single byte on the wire, so the body is 8 + 4 + 1 = 13 bytes.
	        nCount+=1;	//是否同意
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // The full package is 2 + 13 = 15 bytes.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        opBattleTickTime=_buf.getLong();		//操作的战斗帧时间
	        groupId=_buf.getInt();		//队伍id
	        // Any nonzero byte counts as accept, so both 1 and 255 read as true and only 0 reads
	        // as false.
	        isAccept=(_buf.get()!=0);		//是否同意
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(opBattleTickTime);		//操作的战斗帧时间
	        _buf.putInt(groupId);		//队伍id
	        // The flag is written only as 1 or 0, which the reader above turns back into true or
	        // false.
	        _buf.put((byte)(isAccept?1:0));		//是否同意
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity 15 covers the two order bytes plus the 13-byte body.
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
	        // A null buffer returns at once, with nothing written.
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
	        // The body alone is 13 bytes.
	        int nCapacity=GetBufSize();
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //解析数据流包
	    public void readPackage(byte[] _buf)
	    {
	        // The array is parsed from its start as tick, group and then the flag byte.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
