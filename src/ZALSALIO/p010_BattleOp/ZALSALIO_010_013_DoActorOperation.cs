/*
 * Holds one actor-operation record (battle tick, actor sid, operation id) and converts it to and
 * from a 20-byte payload. The full package adds the order bytes 10 and 13. The layout is the same
 * as the cancel-operation record, so only the sub order byte tells the two apart. PutUnzipBuf and
 * ReadUnzipBuf must keep the order long, long, int.
 */
namespace ZALSALIO.p010_BattleOp
{
	/// <summary>
	/// An actor started an operation at the given battle tick.
	/// </summary>
	public class ZALSALIO_010_013_DoActorOperation:PelneVia._IALProtocolStructure
	{
	    //操作的战斗帧时间
	    private long opBattleTickTime;
	    //角色sid
	    private long actorSerialize;
	    //操作id
	    private int operationId;
	    /// <summary>
	    /// All three fields start at zero.
	    /// </summary>
	    public ZALSALIO_010_013_DoActorOperation()
	    {
	        opBattleTickTime=0;
	        actorSerialize=0;
	        operationId=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 10;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 13;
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
	    //角色sid
	    public long getActorSerialize()
	    {
	        return actorSerialize;
	    }
	    //角色sid
	    public void setActorSerialize(long _actorSerialize)
	    {
	        actorSerialize=_actorSerialize;
	    }
	    //操作id
	    public int getOperationId()
	    {
	        return operationId;
	    }
	    //操作id
	    public void setOperationId(int _operationId)
	    {
	        operationId=_operationId;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // Widths: 8 + 8 + 4 = 20 bytes. Unlike the placement records there is no group id
	        // here.
	        int nCount=0;
	        nCount+=8;	//操作的战斗帧时间
	        nCount+=8;	//角色sid
	        nCount+=4;	//操作id
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // Full package size is 20 + 2 = 22 bytes.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // Two longs then one int, matching PutUnzipBuf; a change in one method must be made in
	        // the other.
	        opBattleTickTime=_buf.getLong();		//操作的战斗帧时间
	        actorSerialize=_buf.getLong();		//角色sid
	        operationId=_buf.getInt();		//操作id
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(opBattleTickTime);		//操作的战斗帧时间
	        _buf.putLong(actorSerialize);		//角色sid
	        _buf.putInt(operationId);		//操作id
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Allocates 22 bytes and writes order bytes 10, 13 followed by the 20-byte payload.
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
	        // A null buffer is ignored without error; otherwise 22 bytes are appended at the
	        // buffer's position.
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
	        // The array must be the 20-byte payload only; the order bytes are not read here.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
