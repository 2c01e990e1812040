/*
 * Carries an item's uniform id and count, and writes or reads them through an ALProtocolBuf as two
 * longs, id first. GetBufSize sizes the 16-byte body, and the makeFullPackage forms add the two
 * order bytes ahead of it. ZALSALIO_UniformPack stores each of these items with a length prefix
 * taken from GetBufSize.
 */
namespace Common
{
	/// <summary>
	/// An item given by its uniform id and count.
	/// </summary>
	public class ZALSALIO_UniformItem:PelneVia._IALProtocolStructure
	{
	    //统一物品id
	    private long uniformId;
	    //数量
	    private long count;
	    public ZALSALIO_UniformItem()
	    {
	        uniformId=0;
	        count=0;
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
	    //统一物品id
	    public long getUniformId()
	    {
	        return uniformId;
	    }
	    //统一物品id
	    public void setUniformId(long _uniformId)
	    {
	        uniformId=_uniformId;
	    }
	    //数量
	    public long getCount()
	    {
	        return count;
	    }
	    //数量
	    public void setCount(long _count)
	    {
	        count=_count;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // 8+8 gives 16 bytes. ZALSALIO_UniformPack writes this figure as each entry's length
	        // prefix, so it must match what PutUnzipBuf writes.
	        nCount+=8;	//统一物品id
	        nCount+=8;	//数量
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // With the header the size is 2+16 = 18 bytes.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The order is the same as in PutUnzipBuf: id, then count.
	        uniformId=_buf.getLong();		//统一物品id
	        count=_buf.getLong();		//数量
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(uniformId);		//统一物品id
	        _buf.putLong(count);		//数量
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
	        if(_recBuf==null)
	        {
	            // A null buffer is left alone and nothing else happens.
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
	        // Returns the 16-byte body with no header, the form that readPackage(byte[]) takes
	        // back.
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
