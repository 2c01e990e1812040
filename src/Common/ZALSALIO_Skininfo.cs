/*
 * Holds a skin id, its remaining time and an in-use flag, and serializes them through
 * ALProtocolBuf in a fixed order: two 8-byte longs, then one byte for the flag. ReadUnzipBuf must
 * read in the order PutUnzipBuf writes, and GetBufSize must count the same widths. The full
 * package adds the two order bytes, both 0.
 */
namespace Common
{
	/// <summary>
	/// The player's state of one skin.
	/// </summary>
	public class ZALSALIO_Skininfo:PelneVia._IALProtocolStructure
	{
	    //皮肤id
	    private long skinId;
	    //剩余时间(秒)
	    private long remaniningTime;
	    //是否正在使用
	    private bool isUsing;
	    public ZALSALIO_Skininfo()
	    {
	        skinId=0;
	        remaniningTime=0;
	        isUsing=false;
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
	    //皮肤id
	    public long getSkinId()
	    {
	        return skinId;
	    }
	    //皮肤id
	    public void setSkinId(long _skinId)
	    {
	        skinId=_skinId;
	    }
	    //剩余时间(秒)
	    public long getRemaniningTime()
	    {
	        return remaniningTime;
	    }
	    //剩余时间(秒)
	    public void setRemaniningTime(long _remaniningTime)
	    {
	        remaniningTime=_remaniningTime;
	    }
	    //是否正在使用
	    public bool getIsUsing()
	    {
	        return isUsing;
	    }
	    //是否正在使用
	    public void setIsUsing(bool _isUsing)
	    {
	        isUsing=_isUsing;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // 8 + 8 + 1 = 17 bytes for the stream, or 19 with the header counted by
	        // GetFullPackBufSize.
	        nCount+=8;	//皮肤id
	        nCount+=8;	//剩余时间(秒)
	        nCount+=1;	//是否正在使用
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
	        skinId=_buf.getLong();		//皮肤id
	        remaniningTime=_buf.getLong();		//剩余时间(秒)
	        // Any nonzero byte reads as true, so only 0 means not in use. The writer only produces
	        // 0 or 1.
	        isUsing=(_buf.get()!=0);		//是否正在使用
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(skinId);		//皮肤id
	        _buf.putLong(remaniningTime);		//剩余时间(秒)
	        // The bool is written as one byte, 1 for true and 0 for false, which matches the 1
	        // byte counted in GetBufSize.
	        _buf.put((byte)(isUsing?1:0));		//是否正在使用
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
	        // Null is ignored. A non-null buffer needs room for 19 more bytes.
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
	        // Expects the 17-byte stream without the two order bytes, as makePackage returns it.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
