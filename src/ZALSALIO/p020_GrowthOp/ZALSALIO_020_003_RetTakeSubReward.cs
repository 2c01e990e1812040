/*
 * Carries the reply to taking a growth sub task reward as one int error code, 0 for success, under
 * header bytes 20 and 3. PutUnzipBuf writes only the code, and the make methods put the two header
 * bytes before it. The read methods parse a payload that starts directly with the code.
 */
namespace ZALSALIO.p020_GrowthOp
{
	/// <summary>
	/// Reply to taking a growth sub task reward.
	/// </summary>
	public class ZALSALIO_020_003_RetTakeSubReward:PelneVia._IALProtocolStructure
	{
	    //错误码,0为成功
	    private int errorCode;
	    public ZALSALIO_020_003_RetTakeSubReward()
	    {
	        // A new reply holds 0, meaning success, until a value is set or read.
	        errorCode=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 20;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 3;
	    }
	    //错误码,0为成功
	    public int getErrorCode()
	    {
	        return errorCode;
	    }
	    //错误码,0为成功
	    public void setErrorCode(int _errorCode)
	    {
	        errorCode=_errorCode;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // The int is the whole payload: 4 bytes, or 6 with the header.
	        nCount+=4;	//错误码,0为成功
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
	        errorCode=_buf.getInt();		//错误码,0为成功
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(errorCode);		//错误码,0为成功
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity 6 is filled exactly by the two order bytes and the 4-byte code.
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
	        // Appends the header and code to a caller buffer with at least 6 bytes free. A null
	        // buffer makes this call do nothing.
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
	        // The array must hold only the payload, so its first 4 bytes become the error code.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
