/*
 * Holds one shop reply and converts it to and from the byte stream handled by
 * PelneVia.ALProtocolBuf. GetBufSize adds up the body length. makeFullPackage or makePackage uses
 * that length to size a buffer, and PutUnzipBuf then writes the fields into it. ReadUnzipBuf reads
 * them back in the same order. A full package is a two-byte header, main order 5 then sub order 1,
 * followed by the body. The sizing, writing and reading code must list the same fields in the same
 * order, or the lengths and offsets stop matching.
 */
using System.Collections.Generic;

namespace ZALSALIO.p005_ShopOp
{
	/// <summary>
	/// Reply with one shop's goods.
	/// </summary>
	public class ZALSALIO_005_001_RetShopInfo:PelneVia._IALProtocolStructure
	{
	    //商店类型(EWCGShopType)
	    private int shopType;
	    //刷新剩余秒数
	    private long remainsec;
	    //是否显示刷新提示,1为显示
	    private int flashIcon;
	    //商品列表
	    private List<Common.ZALSALIO_PlayerGoodsInfo> goodsList;
	    /// <summary>
	    /// The list starts empty, not null. GetBufSize, PutUnzipBuf and ReadUnzipBuf all read
	    /// goodsList, so setting it to null makes each of them throw.
	    /// </summary>
	    public ZALSALIO_005_001_RetShopInfo()
	    {
	        shopType=0;
	        remainsec=0;
	        flashIcon=0;
	        goodsList=new List<Common.ZALSALIO_PlayerGoodsInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 5;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 1;
	    }
	    //商店类型(EWCGShopType)
	    public int getShopType()
	    {
	        return shopType;
	    }
	    //商店类型(EWCGShopType)
	    public void setShopType(int _shopType)
	    {
	        shopType=_shopType;
	    }
	    //刷新剩余秒数
	    public long getRemainsec()
	    {
	        return remainsec;
	    }
	    //刷新剩余秒数
	    public void setRemainsec(long _remainsec)
	    {
	        remainsec=_remainsec;
	    }
	    //是否显示刷新提示,1为显示
	    public int getFlashIcon()
	    {
	        return flashIcon;
	    }
	    //是否显示刷新提示,1为显示
	    public void setFlashIcon(int _flashIcon)
	    {
	        flashIcon=_flashIcon;
	    }
	    //商品列表
	    public List<Common.ZALSALIO_PlayerGoodsInfo> getGoodsList()
	    {
	        return goodsList;
	    }
	    //商品列表
	    public void setGoodsList(List<Common.ZALSALIO_PlayerGoodsInfo> _goodsList)
	    {
	        goodsList=_goodsList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=4;	//商店类型(EWCGShopType)
	        nCount+=8;	//刷新剩余秒数
	        nCount+=4;	//是否显示刷新提示,1为显示
	        // Worked example: with two goods whose GetBufSize is 10 each, the body is 4+8+4+2 =
	        // 18, plus 2×(4+10) = 46 bytes, and GetFullPackBufSize gives 48.
	        nCount+=2;	//商品列表
	        for(int i=0;i<goodsList.Count;i++)
	        {
	            // Each entry costs a 4-byte length prefix plus its own body size, which matches
	            // the putInt that PutUnzipBuf writes ahead of it.
	            nCount+=4+goodsList[i].GetBufSize();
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
	        shopType=_buf.getInt();		//商店类型(EWCGShopType)
	        remainsec=_buf.getLong();		//刷新剩余秒数
	        flashIcon=_buf.getInt();		//是否显示刷新提示,1为显示
	        //商品列表: short count, then the entries
	        short goodsListCount=_buf.getShort();
	        // A count of zero or less reads no entries. Entries are added to the list as it
	        // stands, so reading into an object that already holds goods keeps those goods.
	        for(int i=0;i<goodsListCount;i++)
	        {
	            Common.ZALSALIO_PlayerGoodsInfo goodsListItem=new Common.ZALSALIO_PlayerGoodsInfo();
	            int goodsListLen=_buf.getInt();
	            int goodsListPos=_buf.getCurPos();
	            goodsListItem.ReadUnzipBuf(_buf);
	            // Jumps to the end that the length prefix gives rather than relying on how far the
	            // entry's own reader moved. An entry body longer than what
	            // ZALSALIO_PlayerGoodsInfo reads is still passed over correctly.
	            _buf.setPosition(goodsListPos+goodsListLen);
	            goodsList.Add(goodsListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(shopType);		//商店类型(EWCGShopType)
	        _buf.putLong(remainsec);		//刷新剩余秒数
	        _buf.putInt(flashIcon);		//是否显示刷新提示,1为显示
	        // The count is cast to short, matching the 2 bytes that GetBufSize sets aside for it.
	        _buf.putShort((short)goodsList.Count);		//商品列表
	        for(int i=0;i<goodsList.Count;i++)
	        {
	            // The prefix is the entry's GetBufSize, and the reader uses it to find the next
	            // entry. It must equal the bytes that the entry's PutUnzipBuf writes.
	            _buf.putInt(goodsList[i].GetBufSize());
	            goodsList[i].PutUnzipBuf(_buf);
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
	        // ReadUnzipBuf starts with the first body field and reads no header, so this takes
	        // bytes from makePackage, not from makeFullPackage.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
