/*
 * Carries the daily ladder grade reward state in a reply with header bytes 3 and 23. It holds an
 * error code with 0 for success, a fetched flag with 1 meaning fetched, a grade, and the seconds
 * left until reset. The payload is three 4-byte ints followed by one 8-byte long, in a fixed order
 * shared by GetBufSize, PutUnzipBuf and ReadUnzipBuf.
 */
namespace ZALSALIO.p003_NormalOp
{
	/// <summary>
	/// Daily ladder grade reward state.
	/// </summary>
	public class ZALSALIO_003_023_RetDailyLadderGradeReward:PelneVia._IALProtocolStructure
	{
	    //错误码,0为成功
	    private int errCode;
	    //是否已领取,1为已领取
	    private int isFetch;
	    //段位
	    private int grade;
	    //重置剩余秒数
	    private long leftSeconds;
	    public ZALSALIO_003_023_RetDailyLadderGradeReward()
	    {
	        errCode=0;
	        isFetch=0;
	        grade=0;
	        // The fetched flag is an int rather than a bool, so values other than 0 and 1 are
	        // stored and sent unchanged.
	        leftSeconds=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 3;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 23;
	    }
	    //错误码,0为成功
	    public int getErrCode()
	    {
	        return errCode;
	    }
	    //错误码,0为成功
	    public void setErrCode(int _errCode)
	    {
	        errCode=_errCode;
	    }
	    //是否已领取,1为已领取
	    public int getIsFetch()
	    {
	        return isFetch;
	    }
	    //是否已领取,1为已领取
	    public void setIsFetch(int _isFetch)
	    {
	        isFetch=_isFetch;
	    }
	    //段位
	    public int getGrade()
	    {
	        return grade;
	    }
	    //段位
	    public void setGrade(int _grade)
	    {
	        grade=_grade;
	    }
	    //重置剩余秒数
	    public long getLeftSeconds()
	    {
	        return leftSeconds;
	    }
	    //重置剩余秒数
	    public void setLeftSeconds(long _leftSeconds)
	    {
	        leftSeconds=_leftSeconds;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=4;	//错误码,0为成功
	        nCount+=4;	//是否已领取,1为已领取
	        nCount+=4;	//段位
	        // 4+4+4+8 gives a 20-byte payload, and with the two header bytes GetFullPackBufSize
	        // returns 22.
	        nCount+=8;	//重置剩余秒数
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
	        errCode=_buf.getInt();		//错误码,0为成功
	        isFetch=_buf.getInt();		//是否已领取,1为已领取
	        grade=_buf.getInt();		//段位
	        // The remaining-seconds value is the only 8-byte field and is read last. Moving it
	        // ahead of an int field would misread every value after it.
	        leftSeconds=_buf.getLong();		//重置剩余秒数
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(errCode);		//错误码,0为成功
	        _buf.putInt(isFetch);		//是否已领取,1为已领取
	        _buf.putInt(grade);		//段位
	        // It is written last to match the reader, which takes it after the three ints.
	        _buf.putLong(leftSeconds);		//重置剩余秒数
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        int nCapacity=GetBufSize()+2;
	        // The buffer is sized to the payload plus the two order bytes, so it is filled
	        // exactly.
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        _buf.put(this.getMainOrder());
	        _buf.put(this.getSubOrder());
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //写入调用者的缓冲区(需已留足空间)，空缓冲区不处理
	    public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
	    {
	        // A null buffer is ignored with no error.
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
