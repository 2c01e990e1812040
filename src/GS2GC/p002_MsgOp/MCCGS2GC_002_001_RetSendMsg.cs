namespace GS2GC.p002_MsgOp
{
/// <summary>
/// Main order 2, sub order 1. The body is one 4-byte int error code.
/// </summary>
public class MCCGS2GC_002_001_RetSendMsg:PelneVia._IALProtocolStructure
{
	private int errCode ;
	
	/**
	 * 构造函数
	 */
	public MCCGS2GC_002_001_RetSendMsg()
	{
		// Stays 0 until a read or a setter changes it.
		errCode = 0 ;
	}
	public byte getMainOrder(){
		return 2;
	}

	public byte getSubOrder(){
		return 1;
	}

	public int getErrCode()
	{
		return errCode ;
	}

	public void setErrCode(int _errCode)
	{
		errCode = _errCode ;
	}

	/*************************************************************************
	 * 以下是自动生成的 协议打包 拆包 方法
	 *************************************************************************/

	/**
	 * 获取 除 消息头 外 的 协议包 长度
	 */
    public int GetBufSize(){
        // One int, 4 bytes.
        int size = 4 ;

        return size ;
    }

    /**
     * 获取 完整的  协议包 长度
     * @return 
     */
    public int GetFullPackBufSize()
    {
        // 4 body bytes + 2 order bytes = 6.
        int size = 4 + 2 ;

        return size ;
    }

    /**
     * 解包函数 ： 从 ALProtocolBuf 解出 协议包
     * @param _buf 解包的数据缓冲区
     */
    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
        // Must mirror PutUnzipBuf, which writes exactly one int.
        errCode = _buf.getInt() ;

    }

    /**
     * 打包函数 ： 将 协议包 写入 ALProtocolBuf
     * @param _buf 打包的数据缓冲区
     */
    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
        _buf.putInt(errCode); 
    }

    /**
     * 打包 完整的 协议包
     * @return 打包后的 完整协议包
     */
    public byte[] makeFullPackage()
    {
        // 6 bytes in total: main order, sub order, then errCode.
        int newBufSize = GetBufSize() + 2 ;

        PelneVia.ALProtocolBuf newBuf = PelneVia.ALProtocolBuf.allocate(newBufSize) ;

        //写入 主消息类型
        newBuf.put( getMainOrder() ) ;
        //写入 子消息类型
        newBuf.put( getSubOrder() ) ;

        PutUnzipBuf(newBuf) ;

        return newBuf.getBuf() ;
    }

	/**
	 * 打包 完整的 协议包
	 * @param _recBuf 打包后的 完整协议包
	 */
	public void makeFullPackage( PelneVia.ALProtocolBuf _recBuf )
	{
	    // A null buffer writes nothing and raises no error.
	    if ( _recBuf == null)
	        return ;
	    //写入 主消息类型
	    _recBuf.put(getMainOrder()) ;
	    //写入 子消息类型
	    _recBuf.put(getSubOrder()) ;

	    PutUnzipBuf(_recBuf);
	}

    /**
     * 不带协议头的协议包
     * @return 
     */
    public byte[] makePackage()
    {
        // The body only, 4 bytes with no order bytes.
        int newBufSize = GetBufSize() ;

        PelneVia.ALProtocolBuf newBuf = PelneVia.ALProtocolBuf.allocate(newBufSize) ;

        PutUnzipBuf(newBuf) ;

        return newBuf.getBuf() ;
    }

    /**
     * 读取不带协议头的协议包
     * @param _buf 不带协议头的 协议包
     */
    public void readPackage(byte[] _buf)
    {
        PelneVia.ALProtocolBuf recBuf = new PelneVia.ALProtocolBuf(_buf);
        ReadUnzipBuf(recBuf);
    }

    /**
     * 读取不带协议头的协议包
     * @param _buf 不带协议头的 协议包
     */
    public void readPackage(PelneVia.ALProtocolBuf _buf)
    {
        ReadUnzipBuf(_buf);
    }
}
}
