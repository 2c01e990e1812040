/*
 * Records one conversion: the uniform id and count of the item given, and the uniform id and count
 * of the item it became. The four fields go through an ALProtocolBuf as longs in the order from
 * id, from count, to id, to count, which makes a 32-byte body. The makeFullPackage forms put the
 * two order bytes first. ReadUnzipBuf expects that same order and has no markers that would show a
 * mismatch.
 */
namespace Common
{
	/// <summary>
	/// A gained item turned into another one (for example a card already owned turned into chips).
	/// </summary>
	public class ZALSALIO_UniformItemTranform:PelneVia._IALProtocolStructure
	{
	    //原物品统一id
	    private long fromUniformId;
	    //原物品数量
	    private long fromCount;
	    //转化后物品统一id
	    private long toUniformId;
	    //转化后物品数量
	    private long toCount;
	    public ZALSALIO_UniformItemTranform()
	    {
	        // All four fields start at zero, so an instance left unset still writes a full 32-byte
	        // body.
	        fromUniformId=0;
	        fromCount=0;
	        toUniformId=0;
	        toCount=0;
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
	    //原物品统一id
	    public long getFromUniformId()
	    {
	        return fromUniformId;
	    }
	    //原物品统一id
	    public void setFromUniformId(long _fromUniformId)
	    {
	        fromUniformId=_fromUniformId;
	    }
	    //原物品数量
	    public long getFromCount()
	    {
	        return fromCount;
	    }
	    //原物品数量
	    public void setFromCount(long _fromCount)
	    {
	        fromCount=_fromCount;
	    }
	    //转化后物品统一id
	    public long getToUniformId()
	    {
	        return toUniformId;
	    }
	    //转化后物品统一id
	    public void setToUniformId(long _toUniformId)
	    {
	        toUniformId=_toUniformId;
	    }
	    //转化后物品数量
	    public long getToCount()
	    {
	        return toCount;
	    }
	    //转化后物品数量
	    public void setToCount(long _toCount)
	    {
	        toCount=_toCount;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=8;	//原物品统一id
	        nCount+=8;	//原物品数量
	        nCount+=8;	//转化后物品统一id
	        // Four longs of 8 bytes each give 8+8+8+8 = 32.
	        nCount+=8;	//转化后物品数量
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // With the header the full package is 2+32 = 34 bytes.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // Reads from the buffer's current position in the order PutUnzipBuf writes: the
	        // from-fields first, then the to-fields.
	        fromUniformId=_buf.getLong();		//原物品统一id
	        fromCount=_buf.getLong();		//原物品数量
	        toUniformId=_buf.getLong();		//转化后物品统一id
	        toCount=_buf.getLong();		//转化后物品数量
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(fromUniformId);		//原物品统一id
	        _buf.putLong(fromCount);		//原物品数量
	        _buf.putLong(toUniformId);		//转化后物品统一id
	        _buf.putLong(toCount);		//转化后物品数量
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // The capacity is 34: two order bytes, then the 32-byte body.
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
	            // A null buffer is skipped silently, and nothing is written.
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
	        // This is the body without order bytes, which is the form readPackage(byte[]) takes.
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
