/*
 * Carries a notice of one new guild donation log entry, wrapped in a single structure with a
 * 4-byte size in front. GetBufSize adds that prefix to the entry's own size. ReadUnzipBuf decodes
 * the entry and then moves the position to the end the prefix declares. A full package puts the
 * order bytes 14 and 36 before the body.
 */
namespace ZALSALIO.p014_GuildOp
{
	/// <summary>
	/// A new donation log entry of the guild.
	/// </summary>
	public class ZALSALIO_014_036_RetGuildDonateLog:PelneVia._IALProtocolStructure
	{
	    //捐赠记录
	    private Common.Common_GuildDonateInfo guildDonate;
	    /// <summary>
	    /// The entry starts as a new empty structure, so sizing and writing work before any value
	    /// is set.
	    /// </summary>
	    public ZALSALIO_014_036_RetGuildDonateLog()
	    {
	        guildDonate=new Common.Common_GuildDonateInfo();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 14;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 36;
	    }
	    //捐赠记录
	    public Common.Common_GuildDonateInfo getGuildDonate()
	    {
	        return guildDonate;
	    }
	    //捐赠记录
	    public void setGuildDonate(Common.Common_GuildDonateInfo _guildDonate)
	    {
	        // The structure is stored by reference. Null would break GetBufSize and PutUnzipBuf,
	        // which call into it.
	        guildDonate=_guildDonate;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // For example, an entry whose own size is 20 gives a 24-byte body and a 26-byte full
	        // package.
	        nCount+=4+guildDonate.GetBufSize();	//捐赠记录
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
	        //捐赠记录: 4-byte length, then the structure
	        int guildDonateLen=_buf.getInt();
	        int guildDonatePos=_buf.getCurPos();
	        // Decoding fills the structure already held, instead of creating a new one.
	        guildDonate.ReadUnzipBuf(_buf);
	        // The stream is moved to the start plus the declared size, so what follows is read
	        // from where the sender's layout places it.
	        _buf.setPosition(guildDonatePos+guildDonateLen);
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The size written here is the entry's GetBufSize, matching the capacity reserved by
	        // this class's GetBufSize.
	        _buf.putInt(guildDonate.GetBufSize());		//捐赠记录
	        guildDonate.PutUnzipBuf(_buf);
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
	        // The bytes must be a body starting with the size prefix, as made by makePackage.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
