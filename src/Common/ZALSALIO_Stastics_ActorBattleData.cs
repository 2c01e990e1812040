/*
 * Holds one actor's id, level, a list of long statistics and a list of revive-cost entries, and
 * serializes them through ALProtocolBuf. Each list is written as a 2-byte count followed by its
 * entries. The long values go in directly, but each cost entry is preceded by a 4-byte length
 * taken from its own GetBufSize. ReadUnzipBuf uses that length to jump to the next entry, and
 * TeamDataItem nests this type the same way in its own lists.
 */
using System.Collections.Generic;

namespace Common
{
	/// <summary>
	/// Battle statistics of one actor (soldier, building or hero) of a team.
	/// </summary>
	public class ZALSALIO_Stastics_ActorBattleData:PelneVia._IALProtocolStructure
	{
	    //角色id
	    private long actorId;
	    //角色等级
	    private int actorLevel;
	    //统计数据(按EWCGActorDataAnalysisType)
	    private List<long> dataList;
	    //复活消耗(英雄)
	    private List<Common.ZALSALIO_Stastics_ActorBattleReliveCostData> reliveCostDataList;
	    public ZALSALIO_Stastics_ActorBattleData()
	    {
	        actorId=0;
	        actorLevel=0;
	        // Both lists start empty rather than null. GetBufSize and PutUnzipBuf read Count on
	        // them, so passing null to a list setter would make those calls throw.
	        dataList=new List<long>();
	        reliveCostDataList=new List<Common.ZALSALIO_Stastics_ActorBattleReliveCostData>();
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
	    public int getActorLevel()
	    {
	        return actorLevel;
	    }
	    //角色等级
	    public void setActorLevel(int _actorLevel)
	    {
	        actorLevel=_actorLevel;
	    }
	    //统计数据(按EWCGActorDataAnalysisType)
	    public List<long> getDataList()
	    {
	        // Returns the live list, so entries the caller adds are included in the next size
	        // calculation and write.
	        return dataList;
	    }
	    //统计数据(按EWCGActorDataAnalysisType)
	    public void setDataList(List<long> _dataList)
	    {
	        dataList=_dataList;
	    }
	    //复活消耗(英雄)
	    public List<Common.ZALSALIO_Stastics_ActorBattleReliveCostData> getReliveCostDataList()
	    {
	        return reliveCostDataList;
	    }
	    //复活消耗(英雄)
	    public void setReliveCostDataList(List<Common.ZALSALIO_Stastics_ActorBattleReliveCostData> _reliveCostDataList)
	    {
	        reliveCostDataList=_reliveCostDataList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=8;	//角色id
	        nCount+=4;	//角色等级
	        // The count takes 2 bytes, plus 8 per long, so three values take 2 + 24 = 26 bytes.
	        nCount+=2+dataList.Count*8;	//统计数据(按EWCGActorDataAnalysisType)
	        nCount+=2;	//复活消耗(英雄)
	        for(int i=0;i<reliveCostDataList.Count;i++)
	        {
	            // Each cost entry adds 4 bytes of length plus its own 8 bytes, so 12 per entry.
	            // With two longs and one entry the total is 8 + 4 + 18 + 2 + 12 = 44 bytes.
	            nCount+=4+reliveCostDataList[i].GetBufSize();
	        }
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
	        actorId=_buf.getLong();		//角色id
	        actorLevel=_buf.getInt();		//角色等级
	        //统计数据(按EWCGActorDataAnalysisType): short count, then the entries
	        short dataListCount=_buf.getShort();
	        for(int i=0;i<dataListCount;i++)
	        {
	            // Values are appended to the current list, which is not cleared first, so reading
	            // into an object that already has entries keeps them.
	            dataList.Add(_buf.getLong());
	        }
	        //复活消耗(英雄): short count, then the entries
	        short reliveCostDataListCount=_buf.getShort();
	        for(int i=0;i<reliveCostDataListCount;i++)
	        {
	            Common.ZALSALIO_Stastics_ActorBattleReliveCostData reliveCostDataListItem=new Common.ZALSALIO_Stastics_ActorBattleReliveCostData();
	            int reliveCostDataListLen=_buf.getInt();
	            // The position just after the length is saved. After the entry is read,
	            // setPosition moves to that position plus the length, however many bytes the
	            // entry's ReadUnzipBuf took.
	            int reliveCostDataListPos=_buf.getCurPos();
	            reliveCostDataListItem.ReadUnzipBuf(_buf);
	            _buf.setPosition(reliveCostDataListPos+reliveCostDataListLen);
	            reliveCostDataList.Add(reliveCostDataListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(actorId);		//角色id
	        _buf.putInt(actorLevel);		//角色等级
	        // The count is cast to short and written in 2 bytes, matching the getShort on read.
	        _buf.putShort((short)dataList.Count);		//统计数据(按EWCGActorDataAnalysisType)
	        for(int i=0;i<dataList.Count;i++)
	        {
	            _buf.putLong(dataList[i]);
	        }
	        _buf.putShort((short)reliveCostDataList.Count);		//复活消耗(英雄)
	        for(int i=0;i<reliveCostDataList.Count;i++)
	        {
	            // The length written is the entry's GetBufSize, the same number the reader adds to
	            // its saved position.
	            _buf.putInt(reliveCostDataList[i].GetBufSize());
	            reliveCostDataList[i].PutUnzipBuf(_buf);
	        }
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
