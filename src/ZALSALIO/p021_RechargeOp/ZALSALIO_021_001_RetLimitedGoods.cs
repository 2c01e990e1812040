/*
 * Replies with the recharge goods that have purchase limits, as message 21/1. The body is a short
 * count followed by each good as an int byte length and the good's own bytes. A full package adds
 * the main and sub order bytes before the body. GetBufSize mirrors PutUnzipBuf entry by entry, and
 * the make methods allocate exactly that size before writing.
 */
using System.Collections.Generic;

namespace ZALSALIO.p021_RechargeOp
{
	/// <summary>
	/// Reply with the purchase limits of the recharge goods.
	/// </summary>
	public class ZALSALIO_021_001_RetLimitedGoods:PelneVia._IALProtocolStructure
	{
	    //限购商品列表
	    private List<Common.ZALSALIO_RechargedLimitGood> goods;
	    public ZALSALIO_021_001_RetLimitedGoods()
	    {
	        goods=new List<Common.ZALSALIO_RechargedLimitGood>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 21;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 1;
	    }
	    //限购商品列表
	    public List<Common.ZALSALIO_RechargedLimitGood> getGoods()
	    {
	        return goods;
	    }
	    //限购商品列表
	    public void setGoods(List<Common.ZALSALIO_RechargedLimitGood> _goods)
	    {
	        goods=_goods;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//限购商品列表
	        // An empty list gives a 2-byte body; two goods of 8 and 5 bytes give 2+12+9, which is
	        // 23 bytes.
	        for(int i=0;i<goods.Count;i++)
	        {
	            nCount+=4+goods[i].GetBufSize();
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
	        //限购商品列表: short count, then the entries
	        short goodsCount=_buf.getShort();
	        for(int i=0;i<goodsCount;i++)
	        {
	            Common.ZALSALIO_RechargedLimitGood goodsItem=new Common.ZALSALIO_RechargedLimitGood();
	            int goodsLen=_buf.getInt();
	            int goodsPos=_buf.getCurPos();
	            goodsItem.ReadUnzipBuf(_buf);
	            // Skips to the end the prefix declares, so the next good's length is read from the
	            // right offset.
	            _buf.setPosition(goodsPos+goodsLen);
	            // Goods are added to the list already held, so the list keeps whatever it had
	            // before this read.
	            goods.Add(goodsItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putShort((short)goods.Count);		//限购商品列表
	        for(int i=0;i<goods.Count;i++)
	        {
	            // The length written is the same GetBufSize value that was counted when the buffer
	            // was sized.
	            _buf.putInt(goods[i].GetBufSize());
	            goods[i].PutUnzipBuf(_buf);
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
	        // The bytes are parsed as a body with no order header, the form makePackage returns.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
