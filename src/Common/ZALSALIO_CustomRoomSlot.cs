/*
 * Holds one room slot's id, observer flag, camp, group, occupancy flag and nested player record,
 * and converts them to and from the ALProtocolBuf byte stream. GetBufSize sizes the body,
 * PutUnzipBuf writes the fields in a fixed order, and ReadUnzipBuf reads them back in that same
 * order, so the three must change together. The makePackage and makeFullPackage methods allocate
 * exactly the computed size and write the body. The full variant first adds the two order bytes,
 * and readPackage parses a body that has no header.
 */
namespace Common
{
	/// <summary>
	/// One slot of a custom room and the player seated in it.
	/// </summary>
	public class ZALSALIO_CustomRoomSlot:PelneVia._IALProtocolStructure
	{
	    //槽位id
	    private int slotId;
	    //是否观战位
	    private bool isOB;
	    //阵营id
	    private int campId;
	    //队伍id
	    private int groupId;
	    //是否有玩家
	    private bool hasPlayer;
	    //槽位上的玩家
	    private Common.ZALSALIO_CustomRoomPlayer player;
	    /// <summary>
	    /// The constructor starts the slot with a fresh, empty player. GetBufSize and PutUnzipBuf
	    /// call into player without checks, so they work on a new slot. The player record is
	    /// written even when hasPlayer is false, because it is serialized unconditionally.
	    /// </summary>
	    public ZALSALIO_CustomRoomSlot()
	    {
	        slotId=0;
	        isOB=false;
	        campId=0;
	        groupId=0;
	        hasPlayer=false;
	        player=new Common.ZALSALIO_CustomRoomPlayer();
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
	    //槽位id
	    public int getSlotId()
	    {
	        return slotId;
	    }
	    //槽位id
	    public void setSlotId(int _slotId)
	    {
	        slotId=_slotId;
	    }
	    //是否观战位
	    public bool getIsOB()
	    {
	        return isOB;
	    }
	    //是否观战位
	    public void setIsOB(bool _isOB)
	    {
	        isOB=_isOB;
	    }
	    //阵营id
	    public int getCampId()
	    {
	        return campId;
	    }
	    //阵营id
	    public void setCampId(int _campId)
	    {
	        campId=_campId;
	    }
	    //队伍id
	    public int getGroupId()
	    {
	        return groupId;
	    }
	    //队伍id
	    public void setGroupId(int _groupId)
	    {
	        groupId=_groupId;
	    }
	    //是否有玩家
	    public bool getHasPlayer()
	    {
	        return hasPlayer;
	    }
	    //是否有玩家
	    public void setHasPlayer(bool _hasPlayer)
	    {
	        hasPlayer=_hasPlayer;
	    }
	    //槽位上的玩家
	    public Common.ZALSALIO_CustomRoomPlayer getPlayer()
	    {
	        return player;
	    }
	    //槽位上的玩家
	    public void setPlayer(Common.ZALSALIO_CustomRoomPlayer _player)
	    {
	        player=_player;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=4;	//槽位id
	        nCount+=1;	//是否观战位
	        nCount+=4;	//阵营id
	        nCount+=4;	//队伍id
	        nCount+=1;	//是否有玩家
	        // A 4-byte length comes ahead of the player's own body, so the slot body is 18 fixed
	        // bytes plus player.GetBufSize(). For example, a 30-byte player gives 48, and
	        // GetFullPackBufSize then returns 50.
	        nCount+=4+player.GetBufSize();	//槽位上的玩家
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
	        slotId=_buf.getInt();		//槽位id
	        // Any nonzero byte decodes as true, while PutUnzipBuf only ever writes 1 or 0.
	        isOB=(_buf.get()!=0);		//是否观战位
	        campId=_buf.getInt();		//阵营id
	        groupId=_buf.getInt();		//队伍id
	        hasPlayer=(_buf.get()!=0);		//是否有玩家
	        //槽位上的玩家: 4-byte length, then the structure
	        int playerLen=_buf.getInt();
	        int playerPos=_buf.getCurPos();
	        player.ReadUnzipBuf(_buf);
	        // Moving to playerPos+playerLen, rather than staying where player.ReadUnzipBuf
	        // stopped, makes the read continue exactly after the declared length. Any bytes the
	        // nested reader left unread are skipped.
	        _buf.setPosition(playerPos+playerLen);
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(slotId);		//槽位id
	        _buf.put((byte)(isOB?1:0));		//是否观战位
	        _buf.putInt(campId);		//阵营id
	        _buf.putInt(groupId);		//队伍id
	        _buf.put((byte)(hasPlayer?1:0));		//是否有玩家
	        // The length written here is player.GetBufSize(), which the reader uses to jump to the
	        // end of the player record. It must therefore equal the bytes that player.PutUnzipBuf
	        // actually writes next.
	        _buf.putInt(player.GetBufSize());		//槽位上的玩家
	        player.PutUnzipBuf(_buf);
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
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
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
