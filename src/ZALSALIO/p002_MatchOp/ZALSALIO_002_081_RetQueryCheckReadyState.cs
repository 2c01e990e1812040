/*
 * Holds the reply to a ready check state query and converts it to and from bytes. The body is laid
 * out as errCode (int), dungeonId (long), a short count of player entries each preceded by a
 * 4-byte length, then remainTimeMs (long). GetBufSize adds up that layout, PutUnzipBuf writes it
 * and ReadUnzipBuf reads it back in the same order, so a change to any field's width or position
 * must be made in all three. The make methods size their buffer from GetBufSize, and the full
 * forms put main order 2 and sub order 81 in front.
 */
using System.Collections.Generic;

namespace ZALSALIO.p002_MatchOp
{
	/// <summary>
	/// Reply to the ready check state query.
	/// </summary>
	public class ZALSALIO_002_081_RetQueryCheckReadyState:PelneVia._IALProtocolStructure
	{
	    //错误码,0为成功
	    private int errCode;
	    //副本id
	    private long dungeonId;
	    //玩家确认状态列表
	    private List<Common.ZALSALIO_CheckReadyPlayerInfo> playerList;
	    //剩余时间(毫秒)
	    private long remainTimeMs;
	    public ZALSALIO_002_081_RetQueryCheckReadyState()
	    {
	        errCode=0;
	        dungeonId=0;
	        // The list starts empty, not null, because GetBufSize, PutUnzipBuf and ReadUnzipBuf
	        // read its Count with no null check; the same holds for any list given to
	        // setPlayerList.
	        playerList=new List<Common.ZALSALIO_CheckReadyPlayerInfo>();
	        remainTimeMs=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 2;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 81;
	    }
	    //错误码,0为成功
	    public int getErrCode()
	    {
	        return errCode;
	    }
	    //错误码,0为成功
	    public void setErrCode(int _errCode)
	    {
	        errCode=_errCode;
	    }
	    //副本id
	    public long getDungeonId()
	    {
	        return dungeonId;
	    }
	    //副本id
	    public void setDungeonId(long _dungeonId)
	    {
	        dungeonId=_dungeonId;
	    }
	    //玩家确认状态列表
	    public List<Common.ZALSALIO_CheckReadyPlayerInfo> getPlayerList()
	    {
	        return playerList;
	    }
	    //玩家确认状态列表
	    public void setPlayerList(List<Common.ZALSALIO_CheckReadyPlayerInfo> _playerList)
	    {
	        playerList=_playerList;
	    }
	    //剩余时间(毫秒)
	    public long getRemainTimeMs()
	    {
	        return remainTimeMs;
	    }
	    //剩余时间(毫秒)
	    public void setRemainTimeMs(long _remainTimeMs)
	    {
	        remainTimeMs=_remainTimeMs;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=4;	//错误码,0为成功
	        nCount+=8;	//副本id
	        nCount+=2;	//玩家确认状态列表
	        // Each entry costs its 4-byte length prefix plus its own size: with no players the
	        // body is 4+8+2+8 = 22 bytes, and with two 10-byte entries it is 22 + 2×14 = 50.
	        for(int i=0;i<playerList.Count;i++)
	        {
	            nCount+=4+playerList[i].GetBufSize();
	        }
	        nCount+=8;	//剩余时间(毫秒)
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // The two extra bytes are the main order and sub order, one byte each, written ahead
	        // of the body.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        errCode=_buf.getInt();		//错误码,0为成功
	        dungeonId=_buf.getLong();		//副本id
	        //玩家确认状态列表: short count, then the entries
	        short playerListCount=_buf.getShort();
	        // Decoded players are added to whatever playerList already holds, so a fresh instance
	        // ends up with exactly the decoded entries.
	        for(int i=0;i<playerListCount;i++)
	        {
	            Common.ZALSALIO_CheckReadyPlayerInfo playerListItem=new Common.ZALSALIO_CheckReadyPlayerInfo();
	            int playerListLen=_buf.getInt();
	            int playerListPos=_buf.getCurPos();
	            playerListItem.ReadUnzipBuf(_buf);
	            // Moving to the entry start plus its declared length, whatever the entry itself
	            // read, keeps remainTimeMs aligned with where the writer put it.
	            _buf.setPosition(playerListPos+playerListLen);
	            playerList.Add(playerListItem);
	        }
	        remainTimeMs=_buf.getLong();		//剩余时间(毫秒)
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(errCode);		//错误码,0为成功
	        _buf.putLong(dungeonId);		//副本id
	        _buf.putShort((short)playerList.Count);		//玩家确认状态列表
	        for(int i=0;i<playerList.Count;i++)
	        {
	            // This prefix is the entry's GetBufSize, the same figure the reader adds to the
	            // entry start to skip past it.
	            _buf.putInt(playerList[i].GetBufSize());
	            playerList[i].PutUnzipBuf(_buf);
	        }
	        _buf.putLong(remainTimeMs);		//剩余时间(毫秒)
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // The capacity is exactly header plus body, so GetBufSize has to match what
	        // PutUnzipBuf writes.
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
	        // Header and body are written from the buffer's current position; the room required is
	        // GetFullPackBufSize bytes.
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
	        // Parsing begins with errCode, so the bytes must start at the body, as makePackage
	        // produces them.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
