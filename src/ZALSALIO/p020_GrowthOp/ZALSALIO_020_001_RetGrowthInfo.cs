/*
 * Sends the player's growth stage id, whether the stage reward was taken, and the list of sub task
 * entries, under header bytes 20 and 1. The payload is a long, a one-byte flag, and then a short
 * count with each Common.ZALSALIO_GrowthTaskInfo framed by a 4-byte length. ReadUnzipBuf consumes
 * these in the same order. GetBufSize walks the same list that PutUnzipBuf writes, so the list
 * must stay unchanged between sizing and writing. Parsing appends sub tasks to the list already
 * held.
 */
using System.Collections.Generic;

namespace ZALSALIO.p020_GrowthOp
{
	/// <summary>
	/// Reply with the player's growth plan stage and its sub tasks.
	/// </summary>
	public class ZALSALIO_020_001_RetGrowthInfo:PelneVia._IALProtocolStructure
	{
	    //成长阶段id
	    private long growThRefId;
	    //是否已领取阶段奖励
	    private bool hasTookReward;
	    //子任务列表
	    private List<Common.ZALSALIO_GrowthTaskInfo> subTasks;
	    public ZALSALIO_020_001_RetGrowthInfo()
	    {
	        growThRefId=0;
	        hasTookReward=false;
	        subTasks=new List<Common.ZALSALIO_GrowthTaskInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 20;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 1;
	    }
	    //成长阶段id
	    public long getGrowThRefId()
	    {
	        return growThRefId;
	    }
	    //成长阶段id
	    public void setGrowThRefId(long _growThRefId)
	    {
	        growThRefId=_growThRefId;
	    }
	    //是否已领取阶段奖励
	    public bool getHasTookReward()
	    {
	        return hasTookReward;
	    }
	    //是否已领取阶段奖励
	    public void setHasTookReward(bool _hasTookReward)
	    {
	        hasTookReward=_hasTookReward;
	    }
	    //子任务列表
	    public List<Common.ZALSALIO_GrowthTaskInfo> getSubTasks()
	    {
	        return subTasks;
	    }
	    //子任务列表
	    public void setSubTasks(List<Common.ZALSALIO_GrowthTaskInfo> _subTasks)
	    {
	        subTasks=_subTasks;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // The fixed part is 8 + 1 + 2 = 11 bytes. One sub task of 12 bytes adds 16, giving 27,
	        // and 29 with the header.
	        nCount+=8;	//成长阶段id
	        nCount+=1;	//是否已领取阶段奖励
	        nCount+=2;	//子任务列表
	        for(int i=0;i<subTasks.Count;i++)
	        {
	            nCount+=4+subTasks[i].GetBufSize();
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
	        growThRefId=_buf.getLong();		//成长阶段id
	        // Any non-zero byte counts as taken, while the writer only sends 1 or 0.
	        hasTookReward=(_buf.get()!=0);		//是否已领取阶段奖励
	        //子任务列表: short count, then the entries
	        short subTasksCount=_buf.getShort();
	        for(int i=0;i<subTasksCount;i++)
	        {
	            Common.ZALSALIO_GrowthTaskInfo subTasksItem=new Common.ZALSALIO_GrowthTaskInfo();
	            // Each sub task is preceded by its byte length as written by PutUnzipBuf.
	            int subTasksLen=_buf.getInt();
	            int subTasksPos=_buf.getCurPos();
	            subTasksItem.ReadUnzipBuf(_buf);
	            // Moves to the end of the declared length so the next prefix lines up even if the
	            // task reader stopped short.
	            _buf.setPosition(subTasksPos+subTasksLen);
	            // Appended to the existing list, so parsing twice into one object keeps the
	            // earlier entries.
	            subTasks.Add(subTasksItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(growThRefId);		//成长阶段id
	        // The flag becomes one byte, 1 for true and 0 for false, matching the single byte
	        // counted in GetBufSize.
	        _buf.put((byte)(hasTookReward?1:0));		//是否已领取阶段奖励
	        // Cast to short, so the count matches the entries written only for lists of at most
	        // 32767 sub tasks.
	        _buf.putShort((short)subTasks.Count);		//子任务列表
	        for(int i=0;i<subTasks.Count;i++)
	        {
	            _buf.putInt(subTasks[i].GetBufSize());
	            subTasks[i].PutUnzipBuf(_buf);
	        }
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Capacity is the computed payload plus two header bytes, so each sub task's reported
	        // size must match what its PutUnzipBuf writes.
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
