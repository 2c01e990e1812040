/*
 * Holds one team's battle statistics, serialized through ALProtocolBuf: a group id, three lists of
 * nested records and eight counters. The actor and hero lists both hold ActorBattleData, and the
 * resource list holds ResourceBattleData. Each list is a 2-byte count followed by entries, and
 * each entry is prefixed by a 4-byte length equal to its GetBufSize. ReadUnzipBuf builds a new
 * item for each entry, reads it, then moves to the saved position plus that length. GetBufSize
 * sums the nested sizes recursively, and the write, read and size steps must list fields in the
 * same order and widths.
 */
using System.Collections.Generic;

namespace Common
{
	/// <summary>
	/// Battle statistics of one team, sent with the battle end.
	/// </summary>
	public class ZALSALIO_Stastics_TeamDataItem:PelneVia._IALProtocolStructure
	{
	    //队伍id
	    private int groupId;
	    //士兵与建筑统计
	    private List<Common.ZALSALIO_Stastics_ActorBattleData> actorBattleDataList;
	    //英雄统计
	    private List<Common.ZALSALIO_Stastics_ActorBattleData> heroBattleDataList;
	    //资源统计
	    private List<Common.ZALSALIO_Stastics_ResourceBattleData> resDataList;
	    //总击杀数
	    private int totalKillNum;
	    //英雄击杀数
	    private int totalHeroKill;
	    //英雄死亡数
	    private int totalHeroDie;
	    //击杀巨龙数
	    private int totalDragronKill;
	    //最大人口
	    private long maxPopulayion;
	    //同时采矿数
	    private int miningSameTime;
	    //技能被打断次数
	    private int skillBeBreakDown;
	    //打断技能次数
	    private int skillBreakDown;
	    public ZALSALIO_Stastics_TeamDataItem()
	    {
	        groupId=0;
	        // All three lists start empty rather than null, because GetBufSize and PutUnzipBuf
	        // read Count on each. Passing null to a list setter would make them throw.
	        actorBattleDataList=new List<Common.ZALSALIO_Stastics_ActorBattleData>();
	        heroBattleDataList=new List<Common.ZALSALIO_Stastics_ActorBattleData>();
	        resDataList=new List<Common.ZALSALIO_Stastics_ResourceBattleData>();
	        totalKillNum=0;
	        totalHeroKill=0;
	        totalHeroDie=0;
	        totalDragronKill=0;
	        maxPopulayion=0;
	        miningSameTime=0;
	        skillBeBreakDown=0;
	        skillBreakDown=0;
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
	    //士兵与建筑统计
	    public List<Common.ZALSALIO_Stastics_ActorBattleData> getActorBattleDataList()
	    {
	        // Getters return the live lists, so callers may fill them in place, and those entries
	        // are counted and written on the next call.
	        return actorBattleDataList;
	    }
	    //士兵与建筑统计
	    public void setActorBattleDataList(List<Common.ZALSALIO_Stastics_ActorBattleData> _actorBattleDataList)
	    {
	        actorBattleDataList=_actorBattleDataList;
	    }
	    //英雄统计
	    public List<Common.ZALSALIO_Stastics_ActorBattleData> getHeroBattleDataList()
	    {
	        return heroBattleDataList;
	    }
	    //英雄统计
	    public void setHeroBattleDataList(List<Common.ZALSALIO_Stastics_ActorBattleData> _heroBattleDataList)
	    {
	        heroBattleDataList=_heroBattleDataList;
	    }
	    //资源统计
	    public List<Common.ZALSALIO_Stastics_ResourceBattleData> getResDataList()
	    {
	        return resDataList;
	    }
	    //资源统计
	    public void setResDataList(List<Common.ZALSALIO_Stastics_ResourceBattleData> _resDataList)
	    {
	        resDataList=_resDataList;
	    }
	    //总击杀数
	    public int getTotalKillNum()
	    {
	        return totalKillNum;
	    }
	    //总击杀数
	    public void setTotalKillNum(int _totalKillNum)
	    {
	        totalKillNum=_totalKillNum;
	    }
	    //英雄击杀数
	    public int getTotalHeroKill()
	    {
	        return totalHeroKill;
	    }
	    //英雄击杀数
	    public void setTotalHeroKill(int _totalHeroKill)
	    {
	        totalHeroKill=_totalHeroKill;
	    }
	    //英雄死亡数
	    public int getTotalHeroDie()
	    {
	        return totalHeroDie;
	    }
	    //英雄死亡数
	    public void setTotalHeroDie(int _totalHeroDie)
	    {
	        totalHeroDie=_totalHeroDie;
	    }
	    //击杀巨龙数
	    public int getTotalDragronKill()
	    {
	        return totalDragronKill;
	    }
	    //击杀巨龙数
	    public void setTotalDragronKill(int _totalDragronKill)
	    {
	        totalDragronKill=_totalDragronKill;
	    }
	    //最大人口
	    public long getMaxPopulayion()
	    {
	        return maxPopulayion;
	    }
	    //最大人口
	    public void setMaxPopulayion(long _maxPopulayion)
	    {
	        maxPopulayion=_maxPopulayion;
	    }
	    //同时采矿数
	    public int getMiningSameTime()
	    {
	        return miningSameTime;
	    }
	    //同时采矿数
	    public void setMiningSameTime(int _miningSameTime)
	    {
	        miningSameTime=_miningSameTime;
	    }
	    //技能被打断次数
	    public int getSkillBeBreakDown()
	    {
	        return skillBeBreakDown;
	    }
	    //技能被打断次数
	    public void setSkillBeBreakDown(int _skillBeBreakDown)
	    {
	        skillBeBreakDown=_skillBeBreakDown;
	    }
	    //打断技能次数
	    public int getSkillBreakDown()
	    {
	        return skillBreakDown;
	    }
	    //打断技能次数
	    public void setSkillBreakDown(int _skillBreakDown)
	    {
	        skillBreakDown=_skillBreakDown;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=4;	//队伍id
	        // Each list costs 2 bytes for its count plus, per entry, 4 bytes of length and the
	        // entry's own size. An actor record with two longs and one revive cost is 44 bytes, so
	        // it adds 48.
	        nCount+=2;	//士兵与建筑统计
	        for(int i=0;i<actorBattleDataList.Count;i++)
	        {
	            nCount+=4+actorBattleDataList[i].GetBufSize();
	        }
	        nCount+=2;	//英雄统计
	        for(int i=0;i<heroBattleDataList.Count;i++)
	        {
	            nCount+=4+heroBattleDataList[i].GetBufSize();
	        }
	        // A resource record with three longs is 38 bytes, so each such entry adds 42.
	        nCount+=2;	//资源统计
	        for(int i=0;i<resDataList.Count;i++)
	        {
	            nCount+=4+resDataList[i].GetBufSize();
	        }
	        // The counters after the lists are seven ints and one long: 7 × 4 + 8 = 36 bytes. With
	        // all lists empty the total is 4 + 2 + 2 + 2 + 36 = 46, or 48 as a full package.
	        nCount+=4;	//总击杀数
	        nCount+=4;	//英雄击杀数
	        nCount+=4;	//英雄死亡数
	        nCount+=4;	//击杀巨龙数
	        nCount+=8;	//最大人口
	        nCount+=4;	//同时采矿数
	        nCount+=4;	//技能被打断次数
	        nCount+=4;	//打断技能次数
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
	        // Reading follows the write order in PutUnzipBuf exactly. The stream has no field
	        // tags, so any mismatch shifts every later value.
	        groupId=_buf.getInt();		//队伍id
	        //士兵与建筑统计: short count, then the entries
	        short actorBattleDataListCount=_buf.getShort();
	        for(int i=0;i<actorBattleDataListCount;i++)
	        {
	            // A fresh item for each entry keeps entries apart, because the item's ReadUnzipBuf
	            // appends to its own lists.
	            Common.ZALSALIO_Stastics_ActorBattleData actorBattleDataListItem=new Common.ZALSALIO_Stastics_ActorBattleData();
	            int actorBattleDataListLen=_buf.getInt();
	            // The position just after the length is kept, so setPosition can move to the next
	            // entry at that position plus the length, whatever the item's reader consumed.
	            int actorBattleDataListPos=_buf.getCurPos();
	            actorBattleDataListItem.ReadUnzipBuf(_buf);
	            _buf.setPosition(actorBattleDataListPos+actorBattleDataListLen);
	            // Items are appended and the list is not cleared first, so reading twice into the
	            // same object keeps the earlier entries.
	            actorBattleDataList.Add(actorBattleDataListItem);
	        }
	        //英雄统计: short count, then the entries
	        short heroBattleDataListCount=_buf.getShort();
	        // Hero records use the same ActorBattleData type and the same length-prefixed layout
	        // as the actor list.
	        for(int i=0;i<heroBattleDataListCount;i++)
	        {
	            Common.ZALSALIO_Stastics_ActorBattleData heroBattleDataListItem=new Common.ZALSALIO_Stastics_ActorBattleData();
	            int heroBattleDataListLen=_buf.getInt();
	            int heroBattleDataListPos=_buf.getCurPos();
	            heroBattleDataListItem.ReadUnzipBuf(_buf);
	            _buf.setPosition(heroBattleDataListPos+heroBattleDataListLen);
	            heroBattleDataList.Add(heroBattleDataListItem);
	        }
	        //资源统计: short count, then the entries
	        short resDataListCount=_buf.getShort();
	        // Resource entries are read the same way, with ResourceBattleData as the item type.
	        for(int i=0;i<resDataListCount;i++)
	        {
	            Common.ZALSALIO_Stastics_ResourceBattleData resDataListItem=new Common.ZALSALIO_Stastics_ResourceBattleData();
	            int resDataListLen=_buf.getInt();
	            int resDataListPos=_buf.getCurPos();
	            resDataListItem.ReadUnzipBuf(_buf);
	            _buf.setPosition(resDataListPos+resDataListLen);
	            resDataList.Add(resDataListItem);
	        }
	        // The counters come after all three lists, so their offsets depend on the list
	        // contents, and the lists must be walked before the counters can be read.
	        totalKillNum=_buf.getInt();		//总击杀数
	        totalHeroKill=_buf.getInt();		//英雄击杀数
	        totalHeroDie=_buf.getInt();		//英雄死亡数
	        totalDragronKill=_buf.getInt();		//击杀巨龙数
	        maxPopulayion=_buf.getLong();		//最大人口
	        miningSameTime=_buf.getInt();		//同时采矿数
	        skillBeBreakDown=_buf.getInt();		//技能被打断次数
	        skillBreakDown=_buf.getInt();		//打断技能次数
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(groupId);		//队伍id
	        // Each count is cast to short for its 2-byte field, the width GetBufSize counts and
	        // getShort reads.
	        _buf.putShort((short)actorBattleDataList.Count);		//士兵与建筑统计
	        for(int i=0;i<actorBattleDataList.Count;i++)
	        {
	            // The length written before each entry is that entry's own GetBufSize. The reader
	            // adds it to its saved position to find the next entry.
	            _buf.putInt(actorBattleDataList[i].GetBufSize());
	            actorBattleDataList[i].PutUnzipBuf(_buf);
	        }
	        _buf.putShort((short)heroBattleDataList.Count);		//英雄统计
	        for(int i=0;i<heroBattleDataList.Count;i++)
	        {
	            _buf.putInt(heroBattleDataList[i].GetBufSize());
	            heroBattleDataList[i].PutUnzipBuf(_buf);
	        }
	        _buf.putShort((short)resDataList.Count);		//资源统计
	        for(int i=0;i<resDataList.Count;i++)
	        {
	            _buf.putInt(resDataList[i].GetBufSize());
	            resDataList[i].PutUnzipBuf(_buf);
	        }
	        _buf.putInt(totalKillNum);		//总击杀数
	        _buf.putInt(totalHeroKill);		//英雄击杀数
	        _buf.putInt(totalHeroDie);		//英雄死亡数
	        _buf.putInt(totalDragronKill);		//击杀巨龙数
	        _buf.putLong(maxPopulayion);		//最大人口
	        _buf.putInt(miningSameTime);		//同时采矿数
	        _buf.putInt(skillBeBreakDown);		//技能被打断次数
	        _buf.putInt(skillBreakDown);		//打断技能次数
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // GetBufSize walks all nested lists, so the capacity covers every nested record plus
	        // the two order bytes.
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
	        // Null is ignored. Otherwise the caller must leave GetFullPackBufSize bytes free, and
	        // that number changes with the list contents.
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
	        // The array must start at the group id, as makePackage produces it, without the two
	        // order bytes.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
