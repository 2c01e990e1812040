/*
 * Carries a guild's member list as a 2-byte count, followed by each member as a 4-byte length and
 * then the member's own bytes. The list is sized, written and read in index order, and each member
 * handles its own bytes through its own size, write and read methods. The length prefixes let the
 * reader step from member to member. A full package puts the order bytes 14 and 8 ahead of the
 * body.
 */
using System.Collections.Generic;

namespace ZALSALIO.p014_GuildOp
{
	/// <summary>
	/// Reply with the members of the player's guild.
	/// </summary>
	public class ZALSALIO_014_008_RetGuildMemberList:PelneVia._IALProtocolStructure
	{
	    //成员列表
	    private List<Common.Common_GuildMemberInfo> memberList;
	    public ZALSALIO_014_008_RetGuildMemberList()
	    {
	        // An empty default list makes an unset reply a count of 0, which is 2 body bytes.
	        memberList=new List<Common.Common_GuildMemberInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 14;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 8;
	    }
	    //成员列表
	    public List<Common.Common_GuildMemberInfo> getMemberList()
	    {
	        return memberList;
	    }
	    //成员列表
	    public void setMemberList(List<Common.Common_GuildMemberInfo> _memberList)
	    {
	        // The caller's list object is stored itself, so later edits to it change what gets
	        // sent.
	        memberList=_memberList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//成员列表
	        for(int i=0;i<memberList.Count;i++)
	        {
	            // Each member adds 4 for its prefix plus its own size. For example, three members
	            // of 30 bytes each give 2 + 3 × 34 = 104.
	            nCount+=4+memberList[i].GetBufSize();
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
	        //成员列表: short count, then the entries
	        short memberListCount=_buf.getShort();
	        for(int i=0;i<memberListCount;i++)
	        {
	            Common.Common_GuildMemberInfo memberListItem=new Common.Common_GuildMemberInfo();
	            // This length was written from the member's GetBufSize just before its bytes.
	            int memberListLen=_buf.getInt();
	            int memberListPos=_buf.getCurPos();
	            memberListItem.ReadUnzipBuf(_buf);
	            // Moves to the member's start plus its length, so the next member is read from its
	            // written offset even if the member's reader took more or fewer bytes.
	            _buf.setPosition(memberListPos+memberListLen);
	            // Members are added after any already in the list; the list is not emptied before
	            // reading.
	            memberList.Add(memberListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putShort((short)memberList.Count);		//成员列表
	        for(int i=0;i<memberList.Count;i++)
	        {
	            // The length comes from the same GetBufSize used for sizing, which keeps the
	            // reader's jump and the allocated space in step.
	            _buf.putInt(memberList[i].GetBufSize());
	            memberList[i].PutUnzipBuf(_buf);
	        }
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity covers the whole variable body plus the two order bytes.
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
	        // Allocates the body alone, count and members, with no header.
	        int nCapacity=GetBufSize();
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //解析数据流包
	    public void readPackage(byte[] _buf)
	    {
	        // Reads the array from its first byte as the member count.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
