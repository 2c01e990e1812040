/*
 * Describes one shop goods entry for the player (shop type, instance id, tab id, times bought,
 * amount and goods config id) as a fixed 32-byte protocol structure. The layout interleaves 4-byte
 * ints and 8-byte longs, so the field order in GetBufSize, PutUnzipBuf and ReadUnzipBuf must stay
 * identical. Full packages add two header bytes, while makePackage and readPackage carry only the
 * stream.
 */
namespace Common
{
	/// <summary>
	/// One goods entry of a shop as the player sees it.
	/// </summary>
	public class ZALSALIO_PlayerGoodsInfo:PelneVia._IALProtocolStructure
	{
	    //商店类型(EWCGShopType)
	    private int shopType;
	    //商品实例id
	    private long sId;
	    //页签id
	    private int tabId;
	    //已购买次数
	    private int buyTimes;
	    //购买数量
	    private int amount;
	    //商品配置id
	    private long goodsId;
	    public ZALSALIO_PlayerGoodsInfo()
	    {
	        shopType=0;
	        sId=0;
	        tabId=0;
	        buyTimes=0;
	        amount=0;
	        goodsId=0;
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
	    //商品实例id
	    public long getSId()
	    {
	        return sId;
	    }
	    //商品实例id
	    public void setSId(long _sId)
	    {
	        sId=_sId;
	    }
	    //页签id
	    public int getTabId()
	    {
	        return tabId;
	    }
	    //页签id
	    public void setTabId(int _tabId)
	    {
	        tabId=_tabId;
	    }
	    //已购买次数
	    public int getBuyTimes()
	    {
	        return buyTimes;
	    }
	    //已购买次数
	    public void setBuyTimes(int _buyTimes)
	    {
	        buyTimes=_buyTimes;
	    }
	    //购买数量
	    public int getAmount()
	    {
	        return amount;
	    }
	    //购买数量
	    public void setAmount(int _amount)
	    {
	        amount=_amount;
	    }
	    //商品配置id
	    public long getGoodsId()
	    {
	        return goodsId;
	    }
	    //商品配置id
	    public void setGoodsId(long _goodsId)
	    {
	        goodsId=_goodsId;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=4;	//商店类型(EWCGShopType)
	        nCount+=8;	//商品实例id
	        nCount+=4;	//页签id
	        nCount+=4;	//已购买次数
	        nCount+=4;	//购买数量
	        nCount+=8;	//商品配置id
	        // 4 + 8 + 4 + 4 + 4 + 8 = 32 bytes, independent of the values.
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // 32 + 2 = 34 bytes.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // Read order must mirror PutUnzipBuf exactly. Swapping an int and a long would shift
	        // every later field by four bytes.
	        shopType=_buf.getInt();		//商店类型(EWCGShopType)
	        sId=_buf.getLong();		//商品实例id
	        tabId=_buf.getInt();		//页签id
	        buyTimes=_buf.getInt();		//已购买次数
	        amount=_buf.getInt();		//购买数量
	        goodsId=_buf.getLong();		//商品配置id
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // shopType is written as a plain int, with no check against its enum here.
	        _buf.putInt(shopType);		//商店类型(EWCGShopType)
	        _buf.putLong(sId);		//商品实例id
	        _buf.putInt(tabId);		//页签id
	        _buf.putInt(buyTimes);		//已购买次数
	        _buf.putInt(amount);		//购买数量
	        _buf.putLong(goodsId);		//商品配置id
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        int nCapacity=GetBufSize()+2;
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        _buf.put(this.getMainOrder());
	        _buf.put(this.getSubOrder());
	        PutUnzipBuf(_buf);
	        // Returns the buffer's bytes: header bytes 0 and 0, followed by the 32-byte stream.
	        return _buf.getBuf();
	    }
	    //写入调用者的缓冲区(需已留足空间)，空缓冲区不处理
	    public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
	    {
	        // A null buffer is skipped; a non-null one must have 34 bytes free.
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
	        // Expects the header-less 32-byte stream.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
