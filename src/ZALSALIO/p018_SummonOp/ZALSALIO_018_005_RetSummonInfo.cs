/*
 * Sends one changed summon stone slot as a nested Common.ZALSALIO_SummonInfo framed by a 4-byte
 * length, under header bytes 18 and 5. GetBufSize, PutUnzipBuf and the make methods all ask the
 * nested structure for its size. The slot must therefore be set and non-null before any of them
 * run. Reading fills the slot object already held rather than creating a new one, so a reference
 * taken earlier through getSummonInfo sees the parsed values.
 */
namespace ZALSALIO.p018_SummonOp
{
	/// <summary>
	/// One summon stone slot changed.
	/// </summary>
	public class ZALSALIO_018_005_RetSummonInfo:PelneVia._IALProtocolStructure
	{
	    //召唤石槽位
	    private Common.ZALSALIO_SummonInfo summonInfo;
	    public ZALSALIO_018_005_RetSummonInfo()
	    {
	        summonInfo=new Common.ZALSALIO_SummonInfo();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 18;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 5;
	    }
	    //召唤石槽位
	    public Common.ZALSALIO_SummonInfo getSummonInfo()
	    {
	        return summonInfo;
	    }
	    //召唤石槽位
	    public void setSummonInfo(Common.ZALSALIO_SummonInfo _summonInfo)
	    {
	        summonInfo=_summonInfo;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // Length prefix plus nested size. A 20-byte slot gives 24 here and 26 from
	        // GetFullPackBufSize.
	        nCount+=4+summonInfo.GetBufSize();	//召唤石槽位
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
	        //召唤石槽位: 4-byte length, then the structure
	        int summonInfoLen=_buf.getInt();
	        // Remembers where the nested data starts so the cursor can later be placed exactly the
	        // declared length past it.
	        int summonInfoPos=_buf.getCurPos();
	        summonInfo.ReadUnzipBuf(_buf);
	        // Puts the cursor at start plus declared length, whatever number of bytes the nested
	        // reader consumed. Data after the slot then stays aligned with the writer's framing.
	        _buf.setPosition(summonInfoPos+summonInfoLen);
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The prefix is the nested size computed now. It matches the bytes written next only
	        // while the nested GetBufSize and PutUnzipBuf agree.
	        _buf.putInt(summonInfo.GetBufSize());		//召唤石槽位
	        summonInfo.PutUnzipBuf(_buf);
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
