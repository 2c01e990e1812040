/*
 * Carries a notice that one guild donation request changed, holding a single request structure.
 * The structure is written with a 4-byte size in front, and GetBufSize counts that prefix plus the
 * structure's own size. On reading, the prefix tells where the structure ends, so the stream
 * position after this package follows the sender's declared size. A full package adds the order
 * bytes 14 and 35.
 */
namespace ZALSALIO.p014_GuildOp
{
	/// <summary>
	/// A donation request of the guild changed.
	/// </summary>
	public class ZALSALIO_014_035_RetGuildReqDonate:PelneVia._IALProtocolStructure
	{
	    //捐赠请求
	    private Common.Common_GuildReqDonateInfo guildReqDonate;
	    /// <summary>
	    /// An empty structure is created up front so that GetBufSize and PutUnzipBuf can be called
	    /// before any value is set.
	    /// </summary>
	    public ZALSALIO_014_035_RetGuildReqDonate()
	    {
	        guildReqDonate=new Common.Common_GuildReqDonateInfo();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 14;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 35;
	    }
	    //捐赠请求
	    public Common.Common_GuildReqDonateInfo getGuildReqDonate()
	    {
	        return guildReqDonate;
	    }
	    //捐赠请求
	    public void setGuildReqDonate(Common.Common_GuildReqDonateInfo _guildReqDonate)
	    {
	        // The given structure is kept by reference. A null value would make GetBufSize and
	        // PutUnzipBuf fail, because both call into it.
	        guildReqDonate=_guildReqDonate;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // For example, a request whose own size is 12 gives 4 + 12 = 16 body bytes and an
	        // 18-byte full package.
	        nCount+=4+guildReqDonate.GetBufSize();	//捐赠请求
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
	        //捐赠请求: 4-byte length, then the structure
	        int guildReqDonateLen=_buf.getInt();
	        // The position is taken after reading the size, so it marks the first byte of the
	        // structure.
	        int guildReqDonatePos=_buf.getCurPos();
	        // The structure is decoded into the object already held, so the setter's reference
	        // receives the new values.
	        guildReqDonate.ReadUnzipBuf(_buf);
	        // Jumping to the start plus the declared size leaves the stream at the sender's end of
	        // the structure, even if the structure's reader consumed a different number of bytes.
	        _buf.setPosition(guildReqDonatePos+guildReqDonateLen);
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The prefix is the structure's GetBufSize, the same figure this class's GetBufSize
	        // adds, so the allocated capacity matches what is written.
	        _buf.putInt(guildReqDonate.GetBufSize());		//捐赠请求
	        guildReqDonate.PutUnzipBuf(_buf);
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
	        // The array must be a body beginning with the 4-byte size prefix, as made by
	        // makePackage, without order bytes.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
