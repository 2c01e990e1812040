/*
 * Carries two long fields with main order 10 and sub order 6. Sizing, writing and reading all
 * handle clientTimeTag first, then serverTimeTag. Because both are 8-byte longs with no marker
 * between them, only that shared order tells the reader which value is which. makeFullPackage puts
 * the header in front.
 */
namespace ZALSALIO.p010_BattleOp
{
	/// <summary>
	/// Battle heart beat answer, carrying the client's and the server's time tags.
	/// </summary>
	public class ZALSALIO_010_006_BattleHeartPack:PelneVia._IALProtocolStructure
	{
	    //客户端时间戳
	    private long clientTimeTag;
	    //服务器时间戳
	    private long serverTimeTag;
	    public ZALSALIO_010_006_BattleHeartPack()
	    {
	        clientTimeTag=0;
	        serverTimeTag=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 10;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 6;
	    }
	    //客户端时间戳
	    public long getClientTimeTag()
	    {
	        return clientTimeTag;
	    }
	    //客户端时间戳
	    public void setClientTimeTag(long _clientTimeTag)
	    {
	        clientTimeTag=_clientTimeTag;
	    }
	    //服务器时间戳
	    public long getServerTimeTag()
	    {
	        return serverTimeTag;
	    }
	    //服务器时间戳
	    public void setServerTimeTag(long _serverTimeTag)
	    {
	        serverTimeTag=_serverTimeTag;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=8;	//客户端时间戳
	        nCount+=8;	//服务器时间戳
	        // Worked example: 8 + 8 = 16 body bytes, and GetFullPackBufSize gives 18.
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
	        // Bytes 0–7 of the body go to clientTimeTag and bytes 8–15 to serverTimeTag. This must
	        // mirror the write order in PutUnzipBuf.
	        clientTimeTag=_buf.getLong();		//客户端时间戳
	        serverTimeTag=_buf.getLong();		//服务器时间戳
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(clientTimeTag);		//客户端时间戳
	        _buf.putLong(serverTimeTag);		//服务器时间戳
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
	        // A null buffer is ignored. Otherwise the caller's buffer needs 18 free bytes.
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
	        // Expects the 16-byte body from makePackage. A full package's two header bytes would
	        // shift both values.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
