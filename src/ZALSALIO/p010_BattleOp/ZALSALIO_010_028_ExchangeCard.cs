/*
 * Carries one card swap by a group in battle as a fixed body of tick, group id, outgoing card id
 * and incoming card id. PutUnzipBuf sets the byte order of that body, and ReadUnzipBuf reads it
 * back in the same order. The size methods, the three package builders and both readPackage
 * overloads all go through these two methods. A full package puts the order bytes 10 and 28 ahead
 * of the body. The getters and setters only hold values between building and sending, or after
 * parsing.
 */
namespace ZALSALIO.p010_BattleOp
{
	/// <summary>
	/// A group exchanged one card for another at the given battle tick.
	/// </summary>
	public class ZALSALIO_010_028_ExchangeCard:PelneVia._IALProtocolStructure
	{
	    //操作的战斗帧时间
	    private long opBattleTickTime;
	    //队伍id
	    private int groupId;
	    //换下的卡牌id
	    private long srcId;
	    //换上的卡牌id
	    private long targetId;
	    /// <summary>
	    /// All fields start at zero, so a package built before any setter is called sends zero for
	    /// every value.
	    /// </summary>
	    public ZALSALIO_010_028_ExchangeCard()
	    {
	        opBattleTickTime=0;
	        groupId=0;
	        srcId=0;
	        targetId=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 10;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        // Sub order 28 becomes the second header byte written by both makeFullPackage
	        // overloads, right after main order 10.
	        return 28;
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
	    //换下的卡牌id
	    public long getSrcId()
	    {
	        return srcId;
	    }
	    //换下的卡牌id
	    public void setSrcId(long _srcId)
	    {
	        srcId=_srcId;
	    }
	    //换上的卡牌id
	    public long getTargetId()
	    {
	        return targetId;
	    }
	    //换上的卡牌id
	    public void setTargetId(long _targetId)
	    {
	        targetId=_targetId;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // Fixed widths add up to 8 (long tick) + 4 (int group) + 8 + 8 (two long card ids) =
	        // 28 bytes. This sum must track PutUnzipBuf, because allocate is sized from it.
	        int nCount=0;
	        nCount+=8;	//操作的战斗帧时间
	        nCount+=4;	//队伍id
	        nCount+=8;	//换下的卡牌id
	        nCount+=8;	//换上的卡牌id
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // The 2 is the main and sub order bytes, so this message takes 30 bytes.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // Fields are read in exactly the order PutUnzipBuf writes them, and each read moves on
	        // past the bytes it took. Reordering only one side shifts every later field.
	        opBattleTickTime=_buf.getLong();		//操作的战斗帧时间
	        groupId=_buf.getInt();		//队伍id
	        srcId=_buf.getLong();		//换下的卡牌id
	        targetId=_buf.getLong();		//换上的卡牌id
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(opBattleTickTime);		//操作的战斗帧时间
	        _buf.putInt(groupId);		//队伍id
	        _buf.putLong(srcId);		//换下的卡牌id
	        _buf.putLong(targetId);		//换上的卡牌id
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // The capacity is body plus header, 28 + 2 = 30, the same as GetFullPackBufSize.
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
	        // A null buffer is ignored with no error, so nothing is written and the caller is not
	        // told.
	        if(_recBuf==null)
	        {
	            return;
	        }
	        // Header and body go in at the buffer's current position, so the caller must have room
	        // for GetFullPackBufSize bytes there.
	        _recBuf.put(this.getMainOrder());
	        _recBuf.put(this.getSubOrder());
	        PutUnzipBuf(_recBuf);
	    }
	    //生成数据流包(不含协议头)
	    public byte[] makePackage()
	    {
	        // This is the body alone, with no order bytes, which is the form readPackage(byte[])
	        // expects.
	        int nCapacity=GetBufSize();
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //解析数据流包
	    public void readPackage(byte[] _buf)
	    {
	        // The array is read from its start as a body, so it must not begin with the two order
	        // bytes.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
