/*
 * Carries the list of guild join applications in a reply. It serializes the list as a 2-byte count
 * followed by one length-prefixed entry per application. GetBufSize adds up the same parts that
 * PutUnzipBuf writes, so the allocating builders get an exact capacity. ReadUnzipBuf reverses that
 * layout and appends what it reads to the held list.
 */
using System.Collections.Generic;

namespace ZALSALIO.p014_GuildOp
{
	/// <summary>
	/// Reply with the applications to join the guild.
	/// </summary>
	public class ZALSALIO_014_015_RetGuildApplyList:PelneVia._IALProtocolStructure
	{
	    //申请列表
	    private List<Common.Common_GuildApplyInfo> applyList;
	    public ZALSALIO_014_015_RetGuildApplyList()
	    {
	        applyList=new List<Common.Common_GuildApplyInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 14;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 15;
	    }
	    //申请列表
	    public List<Common.Common_GuildApplyInfo> getApplyList()
	    {
	        return applyList;
	    }
	    //申请列表
	    public void setApplyList(List<Common.Common_GuildApplyInfo> _applyList)
	    {
	        // Keeps the caller's list object itself, so later changes to that list alter what gets
	        // sent.
	        applyList=_applyList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//申请列表
	        // Each entry costs a 4-byte length plus its own body. For bodies of 10 and 6 bytes the
	        // total is 2 + 14 + 10 = 26, and the full package is 28.
	        for(int i=0;i<applyList.Count;i++)
	        {
	            nCount+=4+applyList[i].GetBufSize();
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
	        //申请列表: short count, then the entries
	        short applyListCount=_buf.getShort();
	        // A count of 0 or below reads no entries. Entries are appended to the list already
	        // held, so reading twice into one object keeps both sets.
	        for(int i=0;i<applyListCount;i++)
	        {
	            Common.Common_GuildApplyInfo applyListItem=new Common.Common_GuildApplyInfo();
	            int applyListLen=_buf.getInt();
	            int applyListPos=_buf.getCurPos();
	            applyListItem.ReadUnzipBuf(_buf);
	            // Jumps to the start position plus the stated length, rather than staying where
	            // the entry's reader stopped. This keeps the cursor on the next entry's length
	            // even when an entry holds more bytes than its reader consumes.
	            _buf.setPosition(applyListPos+applyListLen);
	            applyList.Add(applyListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The count must fit in a short. The length written next comes from GetBufSize, so it
	        // has to equal what the entry's PutUnzipBuf writes, or the reader's jump lands off
	        // target.
	        _buf.putShort((short)applyList.Count);		//申请列表
	        for(int i=0;i<applyList.Count;i++)
	        {
	            _buf.putInt(applyList[i].GetBufSize());
	            applyList[i].PutUnzipBuf(_buf);
	        }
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
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
