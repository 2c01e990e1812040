namespace GC2GS.p002_MsgOp
{
/// <summary>
/// Main order 2, sub order 3. The body is a single 8-byte long.
/// </summary>
public class MCCGC2GS_002_003_ReqForbidUser:PelneVia._IALProtocolStructure
{
	//UID
	private long ForbidUid ;
	
	/**
	 * 构造函数
	 */
	public MCCGC2GS_002_003_ReqForbidUser()
	{
		ForbidUid = 0 ;
	}
	public byte getMainOrder(){
		return 2;
	}

	public byte getSubOrder(){
		return 3;
	}

	public long getForbidUid()
	{
		return ForbidUid ;
	}

	public void setForbidUid(long _ForbidUid)
	{
		ForbidUid = _ForbidUid ;
	}

	/*************************************************************************
	 * 以下是自动生成的 协议打包 拆包 方法
	 *************************************************************************/

	/**
	 * 获取 除 消息头 外 的 协议包 长度
	 */
    public int GetBufSize(){
        // The body is one long, 8 bytes, with no header.
        int size = 8 ;

        return size ;
    }

    /**
     * 获取 完整的  协议包 长度
     * @return 
     */
    public int GetFullPackBufSize()
    {
        // Adds the 2 header bytes for main and sub order, giving 10 bytes.
        int size = 8 + 2 ;

        return size ;
    }

    /**
     * 解包函数 ： 从 ALProtocolBuf 解出 协议包
     * @param _buf 解包的数据缓冲区
     */
    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
        // Reads must match PutUnzipBuf in order and width, or every later field shifts.
        ForbidUid = _buf.getLong() ;

    }

    /**
     * 打包函数 ： 将 协议包 写入 ALProtocolBuf
     * @param _buf 打包的数据缓冲区
     */
    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
        _buf.putLong(ForbidUid); 
    }

    /**
     * 打包 完整的 协议包
     * @return 打包后的 完整协议包
     */
    public byte[] makeFullPackage()
    {
        // 8 body bytes plus 2 order bytes. The header bytes go in before the body.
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
        // Without the header, the bytes alone do not say which message they are.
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
