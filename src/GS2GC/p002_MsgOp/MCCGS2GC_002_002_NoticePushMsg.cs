using Common;

namespace GS2GC.p002_MsgOp
{
/// <summary>
/// Main order 2, sub order 2. The body is a length-prefixed Common_Msg.
/// </summary>
public class MCCGS2GC_002_002_NoticePushMsg:PelneVia._IALProtocolStructure
{
	//推送消息信息
	private Common_Msg msg ;
	
	/**
	 * 构造函数
	 */
	public MCCGS2GC_002_002_NoticePushMsg()
	{
		// Sizing and packing both call into msg, so it must be non-null whenever this message is
		// packed.
		msg = new Common_Msg() ;
	}
	public byte getMainOrder(){
		return 2;
	}

	public byte getSubOrder(){
		return 2;
	}

	public Common_Msg getMsg()
	{
		return msg ;
	}

	public void setMsg(Common_Msg _msg)
	{
		msg = _msg ;
	}

	/*************************************************************************
	 * 以下是自动生成的 协议打包 拆包 方法
	 *************************************************************************/

	/**
	 * 获取 除 消息头 外 的 协议包 长度
	 */
    public int GetBufSize(){
        int size = 0 ;

        // A 4-byte length prefix plus the nested size. A 20-byte nested message gives 24.
        size += 4 + msg.GetBufSize();

        return size ;
    }

    /**
     * 获取 完整的  协议包 长度
     * @return 
     */
    public int GetFullPackBufSize()
    {
        // 2 order bytes + 4 prefix bytes + nested size. That is 26 for a 20-byte nested message.
        int size = 0 + 2 ;

        size += 4 + msg.GetBufSize();

        return size ;
    }

    /**
     * 解包函数 ： 从 ALProtocolBuf 解出 协议包
     * @param _buf 解包的数据缓冲区
     */
    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
        // After the nested read, the position jumps to start + prefix. Any bytes the nested read
        // left unread are skipped, so the following data stays aligned.
        int msgSize = _buf.getInt() ;
        int msgStartPos = _buf.getCurPos() ;
        msg.ReadUnzipBuf(_buf);
        _buf.setPosition(msgStartPos + msgSize) ;

    }

    /**
     * 打包函数 ： 将 协议包 写入 ALProtocolBuf
     * @param _buf 打包的数据缓冲区
     */
    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
        // The prefix is taken from msg.GetBufSize(). It must equal the bytes msg actually writes,
        // or the reader's jump lands in the wrong place.
        _buf.putInt(msg.GetBufSize()); 
        msg.PutUnzipBuf(_buf);
    }

    /**
     * 打包 完整的 协议包
     * @return 打包后的 完整协议包
     */
    public byte[] makeFullPackage()
    {
        // The order bytes are written first, then the prefix, then the nested body.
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
