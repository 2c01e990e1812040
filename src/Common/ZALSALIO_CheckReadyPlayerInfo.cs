/*
 * Serializes one waiting player's entry (id, name, avatar icon, its background and the confirm
 * flag) into a body whose length depends on the name. GetBufSize, PutUnzipBuf and ReadUnzipBuf all
 * use the order uid, name, icon, iconBgk, isReady, with the flag stored as one byte.
 * makeFullPackage prepends two zero order bytes; makePackage and readPackage handle just the body.
 */
namespace Common
{
	/// <summary>
	/// One player's state while the match waits for every player to confirm.
	/// </summary>
	public class ZALSALIO_CheckReadyPlayerInfo:PelneVia._IALProtocolStructure
	{
	    //玩家id
	    private long uid;
	    //玩家名字
	    private string name;
	    //头像id
	    private long icon;
	    //头像背景id
	    private long iconBgk;
	    //是否已确认
	    private bool isReady;
	    public ZALSALIO_CheckReadyPlayerInfo()
	    {
	        uid=0;
	        // The name starts empty rather than null, so a new entry can be sized and written
	        // right away.
	        name=string.Empty;
	        icon=0;
	        iconBgk=0;
	        isReady=false;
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
	    //玩家id
	    public long getUid()
	    {
	        return uid;
	    }
	    //玩家id
	    public void setUid(long _uid)
	    {
	        uid=_uid;
	    }
	    //玩家名字
	    public string getName()
	    {
	        return name;
	    }
	    //玩家名字
	    public void setName(string _name)
	    {
	        name=_name;
	    }
	    //头像id
	    public long getIcon()
	    {
	        return icon;
	    }
	    //头像id
	    public void setIcon(long _icon)
	    {
	        icon=_icon;
	    }
	    //头像背景id
	    public long getIconBgk()
	    {
	        return iconBgk;
	    }
	    //头像背景id
	    public void setIconBgk(long _iconBgk)
	    {
	        iconBgk=_iconBgk;
	    }
	    //是否已确认
	    public bool getIsReady()
	    {
	        return isReady;
	    }
	    //是否已确认
	    public void setIsReady(bool _isReady)
	    {
	        isReady=_isReady;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // The fixed part is 8 + 8 + 8 + 1 = 25 bytes; the name adds whatever
	        // ALProtocolCommon.GetStringBufSize reports for it.
	        int nCount=0;
	        nCount+=8;	//玩家id
	        nCount+=PelneVia.ALProtocolCommon.GetStringBufSize(name);	//玩家名字
	        nCount+=8;	//头像id
	        nCount+=8;	//头像背景id
	        nCount+=1;	//是否已确认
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
	        uid=_buf.getLong();		//玩家id
	        // The name sits between uid and icon, so its encoded length decides where icon,
	        // iconBgk and the flag are read.
	        name=_buf.getString();		//玩家名字
	        icon=_buf.getLong();		//头像id
	        iconBgk=_buf.getLong();		//头像背景id
	        // Any nonzero byte counts as confirmed, though the writer below emits only 1 or 0.
	        isReady=(_buf.get()!=0);		//是否已确认
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(uid);		//玩家id
	        _buf.putString(name);		//玩家名字
	        _buf.putLong(icon);		//头像id
	        _buf.putLong(iconBgk);		//头像背景id
	        // Written as 1 for true and 0 for false, the single byte counted last in GetBufSize.
	        _buf.put((byte)(isReady?1:0));		//是否已确认
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity is 2 + 25 + the name's size, worked out again on each call, so a renamed
	        // entry gets a larger or smaller array.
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
	        // The array must start at uid, so a full package has to have its two order bytes
	        // removed first.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
