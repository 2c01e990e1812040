/*
 * Carries the daily first-win reward state in a reply with header bytes 3 and 25. It holds an
 * error code with 0 for success, a state value, a finished level, and the seconds left until
 * reset. The two ints come first and the two longs after, in the same order in GetBufSize,
 * PutUnzipBuf and ReadUnzipBuf.
 */
namespace ZALSALIO.p003_NormalOp
{
	/// <summary>
	/// Daily first win reward state.
	/// </summary>
	public class ZALSALIO_003_025_RetDailyMatchFirstWinLvlReward:PelneVia._IALProtocolStructure
	{
	    //错误码,0为成功
	    private int errCode;
	    //状态(EWCGDailyFirstWinState)
	    private int state;
	    //完成等级
	    private long finishLvl;
	    //重置剩余秒数
	    private long leftSeconds;
	    public ZALSALIO_003_025_RetDailyMatchFirstWinLvlReward()
	    {
	        errCode=0;
	        state=0;
	        // The finished level is a 64-bit long, so it takes 8 bytes in the payload.
	        finishLvl=0;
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
	        return 25;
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
	    //状态(EWCGDailyFirstWinState)
	    public int getState()
	    {
	        return state;
	    }
	    //状态(EWCGDailyFirstWinState)
	    public void setState(int _state)
	    {
	        state=_state;
	    }
	    //完成等级
	    public long getFinishLvl()
	    {
	        return finishLvl;
	    }
	    //完成等级
	    public void setFinishLvl(long _finishLvl)
	    {
	        finishLvl=_finishLvl;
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
	        nCount+=4;	//状态(EWCGDailyFirstWinState)
	        nCount+=8;	//完成等级
	        nCount+=8;	//重置剩余秒数
	        // 4+4+8+8 gives 24 bytes of payload, and GetFullPackBufSize adds the two order bytes
	        // for 26.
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
	        state=_buf.getInt();		//状态(EWCGDailyFirstWinState)
	        // Both longs are read with getLong after the two ints. Reading the level as an int
	        // would shift the remaining-seconds value by 4 bytes.
	        finishLvl=_buf.getLong();		//完成等级
	        leftSeconds=_buf.getLong();		//重置剩余秒数
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(errCode);		//错误码,0为成功
	        _buf.putInt(state);		//状态(EWCGDailyFirstWinState)
	        _buf.putLong(finishLvl);		//完成等级
	        _buf.putLong(leftSeconds);		//重置剩余秒数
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
	        // A null target buffer returns with nothing written.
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
	        // The buffer is allocated to the 24-byte payload only, without space for the header.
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
