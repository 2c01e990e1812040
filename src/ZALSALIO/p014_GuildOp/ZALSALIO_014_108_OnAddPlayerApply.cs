/*
 * Wraps a guild info structure, the guild applied to, as the body of protocol 14/108 and converts
 * it to and from bytes. The layout is a 4-byte length from the structure's GetBufSize, then the
 * structure's bytes. Reading records the position after the length and jumps to that position plus
 * the length once the structure has read itself. The full-packet methods put the main and sub
 * order bytes in front.
 */
namespace ZALSALIO.p014_GuildOp
{
	/// <summary>
	/// The player's application to a guild was recorded.
	/// </summary>
	public class ZALSALIO_014_108_OnAddPlayerApply:PelneVia._IALProtocolStructure
	{
	    //申请的公会
	    private Common.Common_GuildInfo guildInfo;
	    public ZALSALIO_014_108_OnAddPlayerApply()
	    {
	        // Starts as an empty guild info. setGuildInfo replaces the reference rather than
	        // copying fields into it.
	        guildInfo=new Common.Common_GuildInfo();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 14;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 108;
	    }
	    //申请的公会
	    public Common.Common_GuildInfo getGuildInfo()
	    {
	        return guildInfo;
	    }
	    //申请的公会
	    public void setGuildInfo(Common.Common_GuildInfo _guildInfo)
	    {
	        guildInfo=_guildInfo;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // A 60-byte guild info makes the body 64 and the full packet 66.
	        nCount+=4+guildInfo.GetBufSize();	//申请的公会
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
	        //申请的公会: 4-byte length, then the structure
	        int guildInfoLen=_buf.getInt();
	        int guildInfoPos=_buf.getCurPos();
	        guildInfo.ReadUnzipBuf(_buf);
	        // Skips any bytes of the structure that its reader left unread, so whatever follows
	        // begins at the right place.
	        _buf.setPosition(guildInfoPos+guildInfoLen);
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(guildInfo.GetBufSize());		//申请的公会
	        guildInfo.PutUnzipBuf(_buf);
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
	        // The caller's buffer needs GetFullPackBufSize bytes of room.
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
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
