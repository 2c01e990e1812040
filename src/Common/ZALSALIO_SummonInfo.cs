/*
 * Holds one summon slot's position, the id of the stone in it and two second counts, and
 * serializes them through ALProtocolBuf as int, long, int, int. PutUnzipBuf and ReadUnzipBuf use
 * the same field order, and GetBufSize counts the same widths, so a field added to one must be
 * added to all three.
 */
namespace Common
{
	/// <summary>
	/// State of one summon stone slot.
	/// </summary>
	public class ZALSALIO_SummonInfo:PelneVia._IALProtocolStructure
	{
	    //槽位序号
	    private int pos;
	    //召唤石id,0为空
	    private long summonId;
	    //开始解封时间(秒)
	    private int beginUnlockTimeS;
	    //暂停时剩余秒数
	    private int pauseLeftSec;
	    public ZALSALIO_SummonInfo()
	    {
	        // All fields start at 0, so a new object has summon id 0, which the field's comment
	        // marks as empty.
	        pos=0;
	        summonId=0;
	        beginUnlockTimeS=0;
	        pauseLeftSec=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 0;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 0;
	    }
	    //槽位序号
	    public int getPos()
	    {
	        return pos;
	    }
	    //槽位序号
	    public void setPos(int _pos)
	    {
	        pos=_pos;
	    }
	    //召唤石id,0为空
	    public long getSummonId()
	    {
	        return summonId;
	    }
	    //召唤石id,0为空
	    public void setSummonId(long _summonId)
	    {
	        summonId=_summonId;
	    }
	    //开始解封时间(秒)
	    public int getBeginUnlockTimeS()
	    {
	        return beginUnlockTimeS;
	    }
	    //开始解封时间(秒)
	    public void setBeginUnlockTimeS(int _beginUnlockTimeS)
	    {
	        beginUnlockTimeS=_beginUnlockTimeS;
	    }
	    //暂停时剩余秒数
	    public int getPauseLeftSec()
	    {
	        return pauseLeftSec;
	    }
	    //暂停时剩余秒数
	    public void setPauseLeftSec(int _pauseLeftSec)
	    {
	        pauseLeftSec=_pauseLeftSec;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=4;	//槽位序号
	        // 4 + 8 + 4 + 4 = 20 bytes, and the id is the only 8-byte field.
	        nCount+=8;	//召唤石id,0为空
	        nCount+=4;	//开始解封时间(秒)
	        nCount+=4;	//暂停时剩余秒数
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
	        pos=_buf.getInt();		//槽位序号
	        // The long id sits after the 4-byte slot position, so its 8 bytes start at offset 4 of
	        // the stream.
	        summonId=_buf.getLong();		//召唤石id,0为空
	        beginUnlockTimeS=_buf.getInt();		//开始解封时间(秒)
	        pauseLeftSec=_buf.getInt();		//暂停时剩余秒数
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(pos);		//槽位序号
	        _buf.putLong(summonId);		//召唤石id,0为空
	        _buf.putInt(beginUnlockTimeS);		//开始解封时间(秒)
	        _buf.putInt(pauseLeftSec);		//暂停时剩余秒数
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // 20 stream bytes plus the two order bytes give a 22-byte package.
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
	        // Null is ignored. Otherwise 22 bytes must be free in the caller's buffer.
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
	        // Expects only the 20-byte stream, as makePackage returns it. Reading starts with the
	        // slot position.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        // Uses the caller's buffer directly instead of wrapping an array, so the caller
	        // decides where in its stream this record is read from.
	        ReadUnzipBuf(_buf);
	    }
	};
}
