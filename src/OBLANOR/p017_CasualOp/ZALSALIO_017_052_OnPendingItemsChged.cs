/*
 * Carries the message with main order 17 and sub order 52, holding a list of
 * Common.Common_ActorInfo entries. The body is a 2-byte count, then each entry as a 4-byte length
 * followed by that entry's bytes. GetBufSize, PutUnzipBuf and ReadUnzipBuf keep that same layout,
 * each taking an entry's size from its own GetBufSize. On reading, the length prefix, not the
 * entry reader, decides where the next entry begins. makeFullPackage puts the main and sub order
 * bytes ahead of the count.
 */
using System.Collections.Generic;

namespace OBLANOR.p017_CasualOp
{
	/// <summary>
	/// The cards offered for selection changed.
	/// </summary>
	public class ZALSALIO_017_052_OnPendingItemsChged:PelneVia._IALProtocolStructure
	{
	    //待选卡牌列表
	    private List<Common.Common_ActorInfo> pendingSelectItems;
	    public ZALSALIO_017_052_OnPendingItemsChged()
	    {
	        // Starts with an empty list so size and write calls work before any set.
	        // setPendingSelectItems keeps the caller's own list, which must not be null.
	        // getPendingSelectItems returns that same list, so edits to it change the next write.
	        pendingSelectItems=new List<Common.Common_ActorInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 17;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 52;
	    }
	    //待选卡牌列表
	    public List<Common.Common_ActorInfo> getPendingSelectItems()
	    {
	        return pendingSelectItems;
	    }
	    //待选卡牌列表
	    public void setPendingSelectItems(List<Common.Common_ActorInfo> _pendingSelectItems)
	    {
	        pendingSelectItems=_pendingSelectItems;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//待选卡牌列表
	        for(int i=0;i<pendingSelectItems.Count;i++)
	        {
	            // Example: three entries of 8 bytes each give 2 + 3 × (4+8) = 38 bytes, or 40 with
	            // the order bytes.
	            nCount+=4+pendingSelectItems[i].GetBufSize();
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
	        //待选卡牌列表: short count, then the entries
	        short pendingSelectItemsCount=_buf.getShort();
	        // Each read entry is appended, so reading into an object that already has entries
	        // keeps the old ones. A zero or negative count adds nothing.
	        for(int i=0;i<pendingSelectItemsCount;i++)
	        {
	            Common.Common_ActorInfo pendingSelectItemsItem=new Common.Common_ActorInfo();
	            int pendingSelectItemsLen=_buf.getInt();
	            int pendingSelectItemsPos=_buf.getCurPos();
	            pendingSelectItemsItem.ReadUnzipBuf(_buf);
	            // The jump to the start position plus the prefixed length drops any bytes the
	            // entry reader did not consume, keeping later entries aligned.
	            _buf.setPosition(pendingSelectItemsPos+pendingSelectItemsLen);
	            pendingSelectItems.Add(pendingSelectItemsItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The count goes out as a short, so the list must hold at most 32767 entries to be
	        // written as-is.
	        _buf.putShort((short)pendingSelectItems.Count);		//待选卡牌列表
	        for(int i=0;i<pendingSelectItems.Count;i++)
	        {
	            // The prefix must equal what the entry's PutUnzipBuf writes, because the reader's
	            // jump relies on it.
	            _buf.putInt(pendingSelectItems[i].GetBufSize());
	            pendingSelectItems[i].PutUnzipBuf(_buf);
	        }
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // The capacity is the body size plus 2; an empty list gives 2 + 2 = 4 bytes.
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
	        // A null target is skipped silently, with nothing written.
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
	        // The array must start at the 2-byte count.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
