/*
 * Carries the reply that lists the guild's donation requests: an error code where 0 means success,
 * then a list of request entries. On the wire the list is a 2-byte count followed by the entries,
 * each prefixed by its 4-byte size. GetBufSize adds up the same bytes, and makeFullPackage sizes
 * its buffer from that sum. While reading, the size prefix decides where the next entry starts.
 * The list is shared by reference through the getter and setter.
 */
using System.Collections.Generic;

namespace ZALSALIO.p014_GuildOp
{
	/// <summary>
	/// Reply with the guild's card donation requests.
	/// </summary>
	public class ZALSALIO_014_031_RetGuildReqDonateList:PelneVia._IALProtocolStructure
	{
	    //错误码,0为成功
	    private int errCode;
	    //捐赠请求列表
	    private List<Common.Common_GuildReqDonateInfo> guildReqDonateList;
	    /// <summary>
	    /// The list starts empty, so an unfilled reply has a 6-byte body: the code plus a count of
	    /// 0.
	    /// </summary>
	    public ZALSALIO_014_031_RetGuildReqDonateList()
	    {
	        errCode=0;
	        guildReqDonateList=new List<Common.Common_GuildReqDonateInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 14;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 31;
	    }
	    //错误码,0为成功
	    public int getErrCode()
	    {
	        return errCode;
	    }
	    //错误码,0为成功
	    public void setErrCode(int _errCode)
	    {
	        errCode=_errCode;
	    }
	    //捐赠请求列表
	    public List<Common.Common_GuildReqDonateInfo> getGuildReqDonateList()
	    {
	        // This returns the held list itself, so entries the caller adds or removes change what
	        // is later sized and written.
	        return guildReqDonateList;
	    }
	    //捐赠请求列表
	    public void setGuildReqDonateList(List<Common.Common_GuildReqDonateInfo> _guildReqDonateList)
	    {
	        // The reference is stored as given. It must not be null, because GetBufSize and
	        // PutUnzipBuf both read its Count.
	        guildReqDonateList=_guildReqDonateList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=4;	//错误码,0为成功
	        nCount+=2;	//捐赠请求列表
	        // Each entry costs its 4-byte size prefix plus its own size. For example, two entries
	        // of 10 bytes give 4 + 2 + 14 + 14 = 34 bytes, and a full package of 36.
	        for(int i=0;i<guildReqDonateList.Count;i++)
	        {
	            nCount+=4+guildReqDonateList[i].GetBufSize();
	        }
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
	        errCode=_buf.getInt();		//错误码,0为成功
	        //捐赠请求列表: short count, then the entries
	        short guildReqDonateListCount=_buf.getShort();
	        // A count of zero or less adds no entries. Decoded entries are appended to the list
	        // already held, so a freshly built object ends up with only the decoded ones.
	        for(int i=0;i<guildReqDonateListCount;i++)
	        {
	            Common.Common_GuildReqDonateInfo guildReqDonateListItem=new Common.Common_GuildReqDonateInfo();
	            // This is the entry size the sender wrote. It is read before the current position
	            // is taken, so that position marks the first byte of the entry.
	            int guildReqDonateListLen=_buf.getInt();
	            int guildReqDonateListPos=_buf.getCurPos();
	            guildReqDonateListItem.ReadUnzipBuf(_buf);
	            // The position jumps to the entry's start plus its declared size, so the next
	            // entry is read where the sender says this one ends, even if the entry's reader
	            // consumed a different number of bytes.
	            _buf.setPosition(guildReqDonateListPos+guildReqDonateListLen);
	            guildReqDonateList.Add(guildReqDonateListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(errCode);		//错误码,0为成功
	        // The count is written as a 2-byte short, matching the 2 bytes counted in GetBufSize
	        // and the getShort in ReadUnzipBuf.
	        _buf.putShort((short)guildReqDonateList.Count);		//捐赠请求列表
	        for(int i=0;i<guildReqDonateList.Count;i++)
	        {
	            // The size prefix comes from the entry's own GetBufSize, the same value counted in
	            // this class's GetBufSize. The reader uses it to find the next entry.
	            _buf.putInt(guildReqDonateList[i].GetBufSize());
	            guildReqDonateList[i].PutUnzipBuf(_buf);
	        }
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity grows with the list, through GetBufSize, plus the two order bytes 14 and
	        // 31.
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
	        // The array must hold a body without order bytes, as made by makePackage, since
	        // decoding starts at the error code.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
