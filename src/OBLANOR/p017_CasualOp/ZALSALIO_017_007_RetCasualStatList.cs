/*
 * Carries the reply with main order 17 and sub order 7, holding a list of
 * Common.ZALSALIO_CasualStatInfo entries. On the wire the body is a 2-byte count, then each entry
 * as a 4-byte length followed by the entry's own bytes. GetBufSize, PutUnzipBuf and ReadUnzipBuf
 * all follow that layout, and each entry's size comes from its own GetBufSize. The reader moves
 * past each entry by its length prefix, not by how much the entry's reader consumed.
 */
using System.Collections.Generic;

namespace OBLANOR.p017_CasualOp
{
	/// <summary>
	/// Reply with the player's casual mode records.
	/// </summary>
	public class ZALSALIO_017_007_RetCasualStatList:PelneVia._IALProtocolStructure
	{
	    //休闲模式战绩列表
	    private List<Common.ZALSALIO_CasualStatInfo> statList;
	    public ZALSALIO_017_007_RetCasualStatList()
	    {
	        // Starts with an empty list so size and write calls work before any set. setStatList
	        // keeps the caller's own list object, which must not be null because its Count is read
	        // here.
	        statList=new List<Common.ZALSALIO_CasualStatInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 17;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 7;
	    }
	    //休闲模式战绩列表
	    public List<Common.ZALSALIO_CasualStatInfo> getStatList()
	    {
	        return statList;
	    }
	    //休闲模式战绩列表
	    public void setStatList(List<Common.ZALSALIO_CasualStatInfo> _statList)
	    {
	        statList=_statList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//休闲模式战绩列表
	        for(int i=0;i<statList.Count;i++)
	        {
	            // Example: two entries of 10 bytes each give 2 + (4+10) + (4+10) = 30 bytes, or 32
	            // with the order bytes.
	            nCount+=4+statList[i].GetBufSize();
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
	        //休闲模式战绩列表: short count, then the entries
	        short statListCount=_buf.getShort();
	        // Read entries are appended to the current list, so reading into an object that
	        // already holds entries keeps them. A zero or negative count adds nothing.
	        for(int i=0;i<statListCount;i++)
	        {
	            Common.ZALSALIO_CasualStatInfo statListItem=new Common.ZALSALIO_CasualStatInfo();
	            int statListLen=_buf.getInt();
	            int statListPos=_buf.getCurPos();
	            statListItem.ReadUnzipBuf(_buf);
	            // Jumping to the start position plus the prefixed length skips any bytes the entry
	            // reader left unread, so the next entry starts at the right place.
	            _buf.setPosition(statListPos+statListLen);
	            statList.Add(statListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The count is cast to a short, so the list must hold at most 32767 entries to be
	        // written as-is.
	        _buf.putShort((short)statList.Count);		//休闲模式战绩列表
	        for(int i=0;i<statList.Count;i++)
	        {
	            // The prefix is the entry's GetBufSize, so that value must equal what its
	            // PutUnzipBuf writes, or the reader's jump lands in the wrong place.
	            _buf.putInt(statList[i].GetBufSize());
	            statList[i].PutUnzipBuf(_buf);
	        }
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // The capacity is the body size plus 2 for the order bytes; with an empty list that is
	        // 2 + 2 = 4.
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
	        // A null target returns at once with nothing written.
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
