/*
 * Carries the reply to the guild daily sign-in: an error code where 0 means success, and the
 * seconds left until the next sign-in. Both fields are 4-byte ints. PutUnzipBuf writes them in
 * that order and ReadUnzipBuf reads them back in the same order. A full package starts with the
 * order bytes 14 and 30; makePackage and readPackage handle only the 8-byte body.
 */
namespace ZALSALIO.p014_GuildOp
{
	/// <summary>
	/// Reply to the guild daily sign-in.
	/// </summary>
	public class ZALSALIO_014_030_RetGuildDailySign:PelneVia._IALProtocolStructure
	{
	    //错误码,0为成功
	    private int errCode;
	    //下次签到剩余秒数
	    private int nextSignRemainSec;
	    public ZALSALIO_014_030_RetGuildDailySign()
	    {
	        errCode=0;
	        nextSignRemainSec=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 14;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 30;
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
	    //下次签到剩余秒数
	    public int getNextSignRemainSec()
	    {
	        return nextSignRemainSec;
	    }
	    //下次签到剩余秒数
	    public void setNextSignRemainSec(int _nextSignRemainSec)
	    {
	        nextSignRemainSec=_nextSignRemainSec;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // The two ints give 4 + 4 = 8 bytes, so GetFullPackBufSize returns 10 and
	        // makeFullPackage allocates 10.
	        int nCount=0;
	        nCount+=4;	//错误码,0为成功
	        nCount+=4;	//下次签到剩余秒数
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
	        // The read order must match the write order in PutUnzipBuf. Both fields are ints, so
	        // swapping one side would silently exchange the error code and the seconds, with no
	        // error raised.
	        errCode=_buf.getInt();		//错误码,0为成功
	        nextSignRemainSec=_buf.getInt();		//下次签到剩余秒数
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(errCode);		//错误码,0为成功
	        _buf.putInt(nextSignRemainSec);		//下次签到剩余秒数
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // For this reply the capacity is 8 + 2 = 10: one byte for each order value and 8 for
	        // the two fields.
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
	        // The order bytes precede the body, giving the same 10-byte layout as the array form.
	        _recBuf.put(this.getMainOrder());
	        _recBuf.put(this.getSubOrder());
	        PutUnzipBuf(_recBuf);
	    }
	    //生成数据流包(不含协议头)
	    public byte[] makePackage()
	    {
	        // Only the 8 body bytes are allocated, because no header is written.
	        int nCapacity=GetBufSize();
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //解析数据流包
	    public void readPackage(byte[] _buf)
	    {
	        // This expects a body as made by makePackage, since ReadUnzipBuf starts at the error
	        // code without consuming order bytes.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
