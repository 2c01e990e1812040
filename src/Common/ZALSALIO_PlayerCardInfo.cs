/*
 * Carries the player's state of one card (id, unlock flag, chip count, usable count, bought-today
 * count and level) as a fixed-size 25-byte protocol structure. PutUnzipBuf and ReadUnzipBuf write
 * and read the fields in the same order that GetBufSize counts them. The makeFullPackage variants
 * add a two-byte header, and makePackage and readPackage handle the bare stream.
 */
namespace Common
{
	/// <summary>
	/// The player's state of one card: unlock, chips, usable and bought counts, level.
	/// </summary>
	public class ZALSALIO_PlayerCardInfo:PelneVia._IALProtocolStructure
	{
	    //卡牌id
	    private long cardId;
	    //是否已解锁
	    private bool isUnLocked;
	    //碎片数量
	    private int chipNum;
	    //可使用数量
	    private int canUseNum;
	    //今日已购买数量
	    private int dailyBroughtNum;
	    //卡牌等级
	    private int level;
	    public ZALSALIO_PlayerCardInfo()
	    {
	        cardId=0;
	        isUnLocked=false;
	        chipNum=0;
	        canUseNum=0;
	        dailyBroughtNum=0;
	        level=0;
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
	    //卡牌id
	    public long getCardId()
	    {
	        return cardId;
	    }
	    //卡牌id
	    public void setCardId(long _cardId)
	    {
	        cardId=_cardId;
	    }
	    //是否已解锁
	    public bool getIsUnLocked()
	    {
	        return isUnLocked;
	    }
	    //是否已解锁
	    public void setIsUnLocked(bool _isUnLocked)
	    {
	        isUnLocked=_isUnLocked;
	    }
	    //碎片数量
	    public int getChipNum()
	    {
	        return chipNum;
	    }
	    //碎片数量
	    public void setChipNum(int _chipNum)
	    {
	        chipNum=_chipNum;
	    }
	    //可使用数量
	    public int getCanUseNum()
	    {
	        return canUseNum;
	    }
	    //可使用数量
	    public void setCanUseNum(int _canUseNum)
	    {
	        canUseNum=_canUseNum;
	    }
	    //今日已购买数量
	    public int getDailyBroughtNum()
	    {
	        return dailyBroughtNum;
	    }
	    //今日已购买数量
	    public void setDailyBroughtNum(int _dailyBroughtNum)
	    {
	        dailyBroughtNum=_dailyBroughtNum;
	    }
	    //卡牌等级
	    public int getLevel()
	    {
	        return level;
	    }
	    //卡牌等级
	    public void setLevel(int _level)
	    {
	        level=_level;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=8;	//卡牌id
	        nCount+=1;	//是否已解锁
	        nCount+=4;	//碎片数量
	        nCount+=4;	//可使用数量
	        nCount+=4;	//今日已购买数量
	        nCount+=4;	//卡牌等级
	        // 8 + 1 + 4 + 4 + 4 + 4 = 25 bytes. No field has variable length, so the size never
	        // depends on the values.
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // 25 + 2 header bytes = 27 for a full package.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        cardId=_buf.getLong();		//卡牌id
	        // Any nonzero byte reads as unlocked.
	        isUnLocked=(_buf.get()!=0);		//是否已解锁
	        chipNum=_buf.getInt();		//碎片数量
	        canUseNum=_buf.getInt();		//可使用数量
	        dailyBroughtNum=_buf.getInt();		//今日已购买数量
	        level=_buf.getInt();		//卡牌等级
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(cardId);		//卡牌id
	        // The flag takes one byte, written as 1 or 0, matching the 1 byte counted in
	        // GetBufSize.
	        _buf.put((byte)(isUnLocked?1:0));		//是否已解锁
	        _buf.putInt(chipNum);		//碎片数量
	        _buf.putInt(canUseNum);		//可使用数量
	        _buf.putInt(dailyBroughtNum);		//今日已购买数量
	        _buf.putInt(level);		//卡牌等级
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        int nCapacity=GetBufSize()+2;
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        // Both header bytes are 0 for this structure, as getMainOrder and getSubOrder return.
	        _buf.put(this.getMainOrder());
	        _buf.put(this.getSubOrder());
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //写入调用者的缓冲区(需已留足空间)，空缓冲区不处理
	    public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
	    {
	        // Returns without writing when no buffer is given. A given buffer must have 27 bytes
	        // of room left.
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
	        // The array must start at the card id, because no header is skipped.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
