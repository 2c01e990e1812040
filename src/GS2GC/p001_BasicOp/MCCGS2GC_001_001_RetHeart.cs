namespace GS2GC.p001_BasicOp
{
/// <summary>
/// Main order 1, sub order 1. There are no fields, so the body is always empty.
/// </summary>
public class MCCGS2GC_001_001_RetHeart:PelneVia._IALProtocolStructure
{
	
	/**
	 * 构造函数
	 */
	public MCCGS2GC_001_001_RetHeart()
	{
	}
	public byte getMainOrder(){
		return 1;
	}

	public byte getSubOrder(){
		return 1;
	}

	/*************************************************************************
	 * 以下是自动生成的 协议打包 拆包 方法
	 *************************************************************************/

	/**
	 * 获取 除 消息头 外 的 协议包 长度
	 */
    public int GetBufSize(){
        // The body is empty, so it takes zero bytes.
        int size = 0 ;

        return size ;
    }

    /**
     * 获取 完整的  协议包 长度
     * @return 
     */
    public int GetFullPackBufSize()
    {
        // Only the two order bytes.
        int size = 0 + 2 ;

        return size ;
    }

    /**
     * 解包函数 ： 从 ALProtocolBuf 解出 协议包
     * @param _buf 解包的数据缓冲区
     */
    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
    }

    /**
     * 打包函数 ： 将 协议包 写入 ALProtocolBuf
     * @param _buf 打包的数据缓冲区
     */
    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
    }

    /**
     * 打包 完整的 协议包
     * @return 打包后的 完整协议包
     */
    public byte[] makeFullPackage()
    {
        // The result is just the 2 order bytes, main then sub.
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
        // Allocates zero bytes, so the result holds no data.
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
        // Reads nothing. The buffer contents are never inspected.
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
