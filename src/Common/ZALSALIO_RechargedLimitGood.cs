/*
 * Tracks the purchase limit of one recharge goods (its id, the limit count, how many recharges are
 * done and the seconds left until reset), packed as a fixed 24-byte protocol structure. Longs and
 * ints are laid out as 8, 4, 4 and 8 bytes, and GetBufSize, PutUnzipBuf and ReadUnzipBuf all keep
 * that order. Full packages prefix two zero header bytes, while makePackage and readPackage deal
 * with the bare stream.
 */
namespace Common
{
	/// <summary>
	/// Purchase limit state of one recharge goods.
	/// </summary>
	public class ZALSALIO_RechargedLimitGood:PelneVia._IALProtocolStructure
	{
	    //充值商品id
	    private long goodId;
	    //限购次数
	    private int limitNum;
	    //已充值次数
	    private int rechargedNum;
	    //重置剩余秒数
	    private long restRemainSec;
	    public ZALSALIO_RechargedLimitGood()
	    {
	        goodId=0;
	        limitNum=0;
	        rechargedNum=0;
	        restRemainSec=0;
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
	    //充值商品id
	    public long getGoodId()
	    {
	        return goodId;
	    }
	    //充值商品id
	    public void setGoodId(long _goodId)
	    {
	        goodId=_goodId;
	    }
	    //限购次数
	    public int getLimitNum()
	    {
	        return limitNum;
	    }
	    //限购次数
	    public void setLimitNum(int _limitNum)
	    {
	        limitNum=_limitNum;
	    }
	    //已充值次数
	    public int getRechargedNum()
	    {
	        return rechargedNum;
	    }
	    //已充值次数
	    public void setRechargedNum(int _rechargedNum)
	    {
	        rechargedNum=_rechargedNum;
	    }
	    //重置剩余秒数
	    public long getRestRemainSec()
	    {
	        return restRemainSec;
	    }
	    //重置剩余秒数
	    public void setRestRemainSec(long _restRemainSec)
	    {
	        restRemainSec=_restRemainSec;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=8;	//充值商品id
	        nCount+=4;	//限购次数
	        nCount+=4;	//已充值次数
	        nCount+=8;	//重置剩余秒数
	        // 8 + 4 + 4 + 8 = 24 bytes.
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // 26 bytes with the header.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        goodId=_buf.getLong();		//充值商品id
	        limitNum=_buf.getInt();		//限购次数
	        // Counts are stored as given; nothing here compares rechargedNum with limitNum.
	        rechargedNum=_buf.getInt();		//已充值次数
	        // Remaining seconds is the 8-byte long read last.
	        restRemainSec=_buf.getLong();		//重置剩余秒数
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(goodId);		//充值商品id
	        _buf.putInt(limitNum);		//限购次数
	        _buf.putInt(rechargedNum);		//已充值次数
	        _buf.putLong(restRemainSec);		//重置剩余秒数
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity 26 fits the two header bytes and the 24-byte stream exactly.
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
	            // A null buffer is skipped without error. A given buffer needs 26 bytes free.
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
	        // Expects the bare 24-byte stream starting at the goods id.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
