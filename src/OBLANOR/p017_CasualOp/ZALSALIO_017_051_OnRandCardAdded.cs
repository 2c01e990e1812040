/*
 * Carries the message with main order 17 and sub order 51, whose body is one
 * Common.Common_ActorInfo written as a 4-byte length and then its bytes. GetBufSize adds the
 * 4-byte prefix to the actor's own size. PutUnzipBuf writes that size and then the actor.
 * ReadUnzipBuf reads the size, lets the actor read itself, then moves to the end given by the
 * size. makeFullPackage puts the two order bytes in front.
 */
namespace OBLANOR.p017_CasualOp
{
	/// <summary>
	/// A random card was added to the player's cards.
	/// </summary>
	public class ZALSALIO_017_051_OnRandCardAdded:PelneVia._IALProtocolStructure
	{
	    //获得的卡牌
	    private Common.Common_ActorInfo actorInfo;
	    public ZALSALIO_017_051_OnRandCardAdded()
	    {
	        // A new instance holds a freshly constructed actor so size and write calls work unset.
	        // setActorInfo stores the given object, which must not be null.
	        actorInfo=new Common.Common_ActorInfo();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 17;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 51;
	    }
	    //获得的卡牌
	    public Common.Common_ActorInfo getActorInfo()
	    {
	        return actorInfo;
	    }
	    //获得的卡牌
	    public void setActorInfo(Common.Common_ActorInfo _actorInfo)
	    {
	        actorInfo=_actorInfo;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // The 4 covers the length prefix. Example: a 20-byte actor gives 24 bytes, or 26 with
	        // the order bytes.
	        nCount+=4+actorInfo.GetBufSize();	//获得的卡牌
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
	        //获得的卡牌: 4-byte length, then the structure
	        int actorInfoLen=_buf.getInt();
	        int actorInfoPos=_buf.getCurPos();
	        actorInfo.ReadUnzipBuf(_buf);
	        // Setting the position from the prefix skips any bytes the actor's reader left
	        // unconsumed, leaving the buffer right after this structure.
	        _buf.setPosition(actorInfoPos+actorInfoLen);
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The prefix comes from the actor's GetBufSize, which must match what its PutUnzipBuf
	        // writes.
	        _buf.putInt(actorInfo.GetBufSize());		//获得的卡牌
	        actorInfo.PutUnzipBuf(_buf);
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // The capacity is 4 + actor size + 2.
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
	        // A null target is ignored without writing.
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
	        // The array must start at the length prefix, with no order bytes.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
