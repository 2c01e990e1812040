/*
 * Holds one actor record (id, level, extra byte data, skin id) and converts it to and from a
 * PelneVia.ALProtocolBuf byte stream. PutUnzipBuf and ReadUnzipBuf fix the field order. The make
 * methods size a buffer from GetBufSize, can put the two order bytes first, and write the fields
 * through PutUnzipBuf. The read methods parse the fields back in the same order.
 */
namespace Common
{
	public class Common_ActorInfo:PelneVia._IALProtocolStructure
	{
	    //角色id
	    private  long actorId;
	    //角色等级
	    private  int  lvl;
	    //角色商店的额外数据
	    private  byte[]  actorExInfo;
	    //角色皮肤id
	    private  long  skin_id;
	    public Common_ActorInfo()
	    {
	        actorId=0;
	        lvl=0;
	        actorExInfo=null;
	        skin_id=0;
	    }
	    //获取协议主序号
	    public byte  getMainOrder()
	    {
	        return 0;
	    }
	    //获取协议副序号
	    public byte  getSubOrder()
	    {
	        return 0;
	    }
	    //角色id
	    public long getActorId()
	    {
	        return actorId;
	    }
	    //角色id
	    public void setActorId(long _actorId)
	    {
	        actorId=_actorId;
	    }
	    //角色等级
	    public int  getLvl()
	    {
	        return lvl;
	    }
	    //角色等级
	    public void setLvl(int _lvl)
	    {
	        lvl=_lvl;
	    }
	    //角色商店的额外数据
	    public byte[]  getActorExInfo()
	    {
	        return actorExInfo;
	    }
	    //角色商店的额外数据
	    public void setActorExInfo(byte[] _actorExInfo)
	    {
	        actorExInfo=_actorExInfo;
	    }
	    //角色皮肤id
	    public long  getSkin_id()
	    {
	        return skin_id;
	    }
	    //角色皮肤id
	    public void setSkin_id(long _skin_id)
	    {
	        skin_id=_skin_id;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // Sums fixed widths: 8 for each long, 4 for the int, and 4 plus the array length for
	        // the extra data. A 10-byte array gives 8+4+14+8 = 34, and a null array gives 24.
	        int nCount=0;
	        nCount+=8;
	        //角色id
	        nCount+=4;	//角色等级
	        nCount+=4+(actorExInfo!=null?actorExInfo.Length:0);	//角色商店的额外数据
	        nCount+=8;	//角色皮肤id
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        int nCount=0;
	        // The 2 covers the main and sub order bytes that makeFullPackage writes ahead of the
	        // fields.
	        nCount=2+GetBufSize();
	        return nCount;
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // Fields must be read in exactly the order PutUnzipBuf writes them; reordering either
	        // method breaks every round trip.
	        actorId=_buf.getLong();		//角色id
	        lvl=_buf.getInt();		//角色等级
	        actorExInfo=_buf.getByteBuffer();		//角色商店的额外数据
	        skin_id=_buf.getLong();		//角色皮肤id
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(actorId);		//角色id
	        _buf.putInt(lvl);		//角色等级
	        _buf.putByteBuffer(actorExInfo);		//角色商店的额外数据
	        _buf.putLong(skin_id);		//角色皮肤id
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity is sized to exactly the two order bytes plus the fields, so any field added
	        // to PutUnzipBuf must also be counted in GetBufSize.
	        int nCapacity=GetBufSize()+2;
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        _buf.put(this.getMainOrder());
	        _buf.put(this.getSubOrder());
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
	    {
	        // Writes into a buffer the caller owns; a null buffer means nothing is written.
	        if(_recBuf==null)
	        {
	            return;
	        }
	        _recBuf.put(this.getMainOrder());
	        _recBuf.put(this.getSubOrder());
	        PutUnzipBuf(_recBuf);
	    }
	    //生成数据流包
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
	        // ReadUnzipBuf starts at the actor id, so this expects a stream without order bytes,
	        // as makePackage produces.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
