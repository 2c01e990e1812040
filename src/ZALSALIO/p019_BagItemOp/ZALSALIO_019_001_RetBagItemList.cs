/*
 * Sends the list of bag items as a short count followed by each Common.ZALSALIO_BagItemInfo framed
 * by its own 4-byte length, under header bytes 19 and 1. GetBufSize walks the same list that
 * PutUnzipBuf writes. The list must therefore not change between sizing and writing, or the
 * allocated buffer will not match. Reading appends parsed entries to the list this object already
 * holds.
 */
using System.Collections.Generic;

namespace ZALSALIO.p019_BagItemOp
{
	/// <summary>
	/// Reply with the items in the player's bag.
	/// </summary>
	public class ZALSALIO_019_001_RetBagItemList:PelneVia._IALProtocolStructure
	{
	    //背包道具列表
	    private List<Common.ZALSALIO_BagItemInfo> bagItemInfoList;
	    public ZALSALIO_019_001_RetBagItemList()
	    {
	        bagItemInfoList=new List<Common.ZALSALIO_BagItemInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 19;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 1;
	    }
	    //背包道具列表
	    public List<Common.ZALSALIO_BagItemInfo> getBagItemInfoList()
	    {
	        return bagItemInfoList;
	    }
	    //背包道具列表
	    public void setBagItemInfoList(List<Common.ZALSALIO_BagItemInfo> _bagItemInfoList)
	    {
	        bagItemInfoList=_bagItemInfoList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // Two bytes for the count, then 4 bytes of length per entry plus the entry itself. Two
	        // entries of 10 bytes give 2 + 14 + 14 = 30, and 32 with the header.
	        nCount+=2;	//背包道具列表
	        for(int i=0;i<bagItemInfoList.Count;i++)
	        {
	            nCount+=4+bagItemInfoList[i].GetBufSize();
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
	        //背包道具列表: short count, then the entries
	        short bagItemInfoListCount=_buf.getShort();
	        for(int i=0;i<bagItemInfoListCount;i++)
	        {
	            // A new object per entry, so parsed entries never share state.
	            Common.ZALSALIO_BagItemInfo bagItemInfoListItem=new Common.ZALSALIO_BagItemInfo();
	            int bagItemInfoListLen=_buf.getInt();
	            int bagItemInfoListPos=_buf.getCurPos();
	            bagItemInfoListItem.ReadUnzipBuf(_buf);
	            // Jumps to the end of the declared length, so the next entry's length prefix is
	            // read at the right place even if the entry reader consumed fewer bytes.
	            _buf.setPosition(bagItemInfoListPos+bagItemInfoListLen);
	            // Entries are appended, so reading into an object whose list already has items
	            // keeps those items ahead of the new ones.
	            bagItemInfoList.Add(bagItemInfoListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The count is cast to short, so the list must hold at most 32767 entries for the
	        // written count to match the entries that follow.
	        _buf.putShort((short)bagItemInfoList.Count);		//背包道具列表
	        for(int i=0;i<bagItemInfoList.Count;i++)
	        {
	            // Each entry carries its own length prefix, so the reader can skip to the next
	            // entry by position.
	            _buf.putInt(bagItemInfoList[i].GetBufSize());
	            bagItemInfoList[i].PutUnzipBuf(_buf);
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
