/*
 * Carries a hero skill aimed at a map point: group id, tick, skill id, hero sid and target X and
 * Y, in a fixed body. Unlike the other battle messages in this document, the group id comes first
 * and the tick second. Code that handles this layout by analogy with those messages would misread
 * it. PutUnzipBuf and ReadUnzipBuf fix the order, and the size methods, package builders and
 * readers all rely on them. A full package is the order bytes 10 and 30 followed by the body.
 */
namespace ZALSALIO.p010_BattleOp
{
	/// <summary>
	/// A hero of a group used a skill on a map position at the given battle tick.
	/// </summary>
	public class ZALSALIO_010_030_UseHeroSkillToPos:PelneVia._IALProtocolStructure
	{
	    //队伍id
	    private int groupId;
	    //操作的战斗帧时间
	    private long opBattleTickTime;
	    //英雄技能id
	    private long skillId;
	    //英雄sid
	    private long heroSid;
	    //目标坐标X
	    private int x;
	    //目标坐标Y
	    private int y;
	    /// <summary>
	    /// Every field starts at zero, so an unset skill, hero and target are all sent as 0.
	    /// </summary>
	    public ZALSALIO_010_030_UseHeroSkillToPos()
	    {
	        groupId=0;
	        opBattleTickTime=0;
	        skillId=0;
	        heroSid=0;
	        x=0;
	        y=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 10;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        // Sub order 30 is the second header byte, after main order 10.
	        return 30;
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
	    //操作的战斗帧时间
	    public long getOpBattleTickTime()
	    {
	        return opBattleTickTime;
	    }
	    //操作的战斗帧时间
	    public void setOpBattleTickTime(long _opBattleTickTime)
	    {
	        opBattleTickTime=_opBattleTickTime;
	    }
	    //英雄技能id
	    public long getSkillId()
	    {
	        return skillId;
	    }
	    //英雄技能id
	    public void setSkillId(long _skillId)
	    {
	        skillId=_skillId;
	    }
	    //英雄sid
	    public long getHeroSid()
	    {
	        return heroSid;
	    }
	    //英雄sid
	    public void setHeroSid(long _heroSid)
	    {
	        heroSid=_heroSid;
	    }
	    //目标坐标X
	    public int getX()
	    {
	        return x;
	    }
	    //目标坐标X
	    public void setX(int _x)
	    {
	        x=_x;
	    }
	    //目标坐标Y
	    public int getY()
	    {
	        return y;
	    }
	    //目标坐标Y
	    public void setY(int _y)
	    {
	        y=_y;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // The sizes add up as 4 (group) + 8 (tick) + 8 (skill) + 8 (hero sid) + 4 + 4 (X, Y) =
	        // 36 bytes.
	        nCount+=4;	//队伍id
	        nCount+=8;	//操作的战斗帧时间
	        nCount+=8;	//英雄技能id
	        nCount+=8;	//英雄sid
	        nCount+=4;	//目标坐标X
	        nCount+=4;	//目标坐标Y
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // Two order bytes + 36 = 38 bytes.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The group id is read before the tick. Reading the tick first would take the group id
	        // plus half of the tick as one long, and every later field would shift.
	        groupId=_buf.getInt();		//队伍id
	        opBattleTickTime=_buf.getLong();		//操作的战斗帧时间
	        skillId=_buf.getLong();		//英雄技能id
	        heroSid=_buf.getLong();		//英雄sid
	        // The target is an X and Y pair, whereas the map remark message carries X and Z.
	        x=_buf.getInt();		//目标坐标X
	        y=_buf.getInt();		//目标坐标Y
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The writer uses the same group-first order as ReadUnzipBuf, and that order defines
	        // the 36-byte body.
	        _buf.putInt(groupId);		//队伍id
	        _buf.putLong(opBattleTickTime);		//操作的战斗帧时间
	        _buf.putLong(skillId);		//英雄技能id
	        _buf.putLong(heroSid);		//英雄sid
	        _buf.putInt(x);		//目标坐标X
	        _buf.putInt(y);		//目标坐标Y
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity is 36 + 2 = 38, leaving room for the two order bytes ahead of the body.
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
	        // A null buffer is skipped quietly, and nothing is written.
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
	        // The body alone is 36 bytes, with no order bytes.
	        int nCapacity=GetBufSize();
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //解析数据流包
	    public void readPackage(byte[] _buf)
	    {
	        // The array is parsed from its first byte as the group id, which matches what
	        // makePackage produces.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
