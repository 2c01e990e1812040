/*
 * Holds a list of ZALSALIO_UniformItem entries and moves it through an ALProtocolBuf. The wire
 * form is a short entry count, then for each item an int length from the item's GetBufSize
 * followed by the item's 16-byte body. ReadUnzipBuf uses each length to set the read position at
 * the next entry. GetBufSize counts the same pieces, so the writer and the size must change
 * together.
 */
using System.Collections.Generic;

namespace Common
{
	/// <summary>
	/// A pack of items, as attached to a mail.
	/// </summary>
	public class ZALSALIO_UniformPack:PelneVia._IALProtocolStructure
	{
	    //物品列表
	    private List<Common.ZALSALIO_UniformItem> items;
	    public ZALSALIO_UniformPack()
	    {
	        // The list starts empty, not null, because GetBufSize and PutUnzipBuf read
	        // items.Count.
	        items=new List<Common.ZALSALIO_UniformItem>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 0;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 0;
	    }
	    //物品列表
	    public List<Common.ZALSALIO_UniformItem> getItems()
	    {
	        return items;
	    }
	    //物品列表
	    public void setItems(List<Common.ZALSALIO_UniformItem> _items)
	    {
	        // Keeps the caller's list itself; a null list would make GetBufSize and PutUnzipBuf
	        // throw.
	        items=_items;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//物品列表
	        for(int i=0;i<items.Count;i++)
	        {
	            // Each item costs 4 bytes of length plus 16 of body. Three items give 2+3*20 = 62
	            // bytes, or 64 with the header.
	            nCount+=4+items[i].GetBufSize();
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
	        //物品列表: short count, then the entries
	        short itemsCount=_buf.getShort();
	        // Items are appended to the current list, and a zero or negative count adds nothing.
	        for(int i=0;i<itemsCount;i++)
	        {
	            Common.ZALSALIO_UniformItem itemsItem=new Common.ZALSALIO_UniformItem();
	            int itemsLen=_buf.getInt();
	            int itemsPos=_buf.getCurPos();
	            itemsItem.ReadUnzipBuf(_buf);
	            // Moves to the entry start plus its length prefix, so the stream stays aligned
	            // even if an entry carries more than the 16 bytes read here.
	            _buf.setPosition(itemsPos+itemsLen);
	            items.Add(itemsItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The short count limits the list to 32767 items.
	        _buf.putShort((short)items.Count);		//物品列表
	        for(int i=0;i<items.Count;i++)
	        {
	            _buf.putInt(items[i].GetBufSize());
	            items[i].PutUnzipBuf(_buf);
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
	        // Returns the body alone, without order bytes.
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
