/*
 * Serializes one buff (template id, time added and time left in milliseconds, and stack layer
 * count) into a fixed 28-byte body and back. PutUnzipBuf and ReadUnzipBuf handle the three 8-byte
 * values before the 4-byte layer count, and GetBufSize counts them in that order; every package
 * method is a thin wrapper over those. Full packages add two order bytes, both zero, giving 30
 * bytes.
 */
namespace Common
{
	/// <summary>
	/// State of one player buff: template id, add time, time left and layer count.
	/// </summary>
	public class ZALSALIO_BuffInfo:PelneVia._IALProtocolStructure
	{
	    //buff模板id
	    private long buffId;
	    //添加时间(毫秒)
	    private long addTimeMs;
	    //剩余时间(毫秒)
	    private long leftTimeMs;
	    //叠加层数
	    private int layer;
	    public ZALSALIO_BuffInfo()
	    {
	        // A new instance sends no add time, no time left and no layers until the setters run.
	        buffId=0;
	        addTimeMs=0;
	        leftTimeMs=0;
	        layer=0;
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
	    //buff模板id
	    public long getBuffId()
	    {
	        return buffId;
	    }
	    //buff模板id
	    public void setBuffId(long _buffId)
	    {
	        buffId=_buffId;
	    }
	    //添加时间(毫秒)
	    public long getAddTimeMs()
	    {
	        return addTimeMs;
	    }
	    //添加时间(毫秒)
	    public void setAddTimeMs(long _addTimeMs)
	    {
	        addTimeMs=_addTimeMs;
	    }
	    //剩余时间(毫秒)
	    public long getLeftTimeMs()
	    {
	        return leftTimeMs;
	    }
	    //剩余时间(毫秒)
	    public void setLeftTimeMs(long _leftTimeMs)
	    {
	        leftTimeMs=_leftTimeMs;
	    }
	    //叠加层数
	    public int getLayer()
	    {
	        return layer;
	    }
	    //叠加层数
	    public void setLayer(int _layer)
	    {
	        layer=_layer;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // 8 + 8 + 8 + 4 = 28: the id and both millisecond times are written as longs, the
	        // layer count as an int.
	        int nCount=0;
	        nCount+=8;	//buff模板id
	        nCount+=8;	//添加时间(毫秒)
	        nCount+=8;	//剩余时间(毫秒)
	        nCount+=4;	//叠加层数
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
	        buffId=_buf.getLong();		//buff模板id
	        addTimeMs=_buf.getLong();		//添加时间(毫秒)
	        // leftTimeMs is stored as it arrives; nothing here counts it down, so it stays the
	        // value the sender wrote.
	        leftTimeMs=_buf.getLong();		//剩余时间(毫秒)
	        layer=_buf.getInt();		//叠加层数
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(buffId);		//buff模板id
	        _buf.putLong(addTimeMs);		//添加时间(毫秒)
	        _buf.putLong(leftTimeMs);		//剩余时间(毫秒)
	        _buf.putInt(layer);		//叠加层数
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // 28 + 2 = 30 bytes: order bytes 0 and 0, then the body.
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
	        // Reading starts at the array's first byte, so the two order bytes of a full package
	        // must not be included.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
