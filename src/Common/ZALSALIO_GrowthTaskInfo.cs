/*
 * Stores a sub task's config id, its current counter and whether its reward was taken, and
 * serializes them to a 17-byte body: two longs, then one flag byte. PutUnzipBuf and ReadUnzipBuf
 * use the same field order, and GetBufSize reports the matching size. The package methods allocate
 * that size, adding 2 header bytes for the full package.
 */
namespace Common
{
	/// <summary>
	/// One sub task of the growth plan.
	/// </summary>
	public class ZALSALIO_GrowthTaskInfo:PelneVia._IALProtocolStructure
	{
	    //子任务配置id
	    private long taskRefId;
	    //当前计数
	    private long curCounter;
	    //是否已领取奖励
	    private bool hasTookReward;
	    public ZALSALIO_GrowthTaskInfo()
	    {
	        taskRefId=0;
	        curCounter=0;
	        hasTookReward=false;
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
	    //子任务配置id
	    public long getTaskRefId()
	    {
	        return taskRefId;
	    }
	    //子任务配置id
	    public void setTaskRefId(long _taskRefId)
	    {
	        taskRefId=_taskRefId;
	    }
	    //当前计数
	    public long getCurCounter()
	    {
	        return curCounter;
	    }
	    //当前计数
	    public void setCurCounter(long _curCounter)
	    {
	        curCounter=_curCounter;
	    }
	    //是否已领取奖励
	    public bool getHasTookReward()
	    {
	        return hasTookReward;
	    }
	    //是否已领取奖励
	    public void setHasTookReward(bool _hasTookReward)
	    {
	        hasTookReward=_hasTookReward;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=8;	//子任务配置id
	        nCount+=8;	//当前计数
	        // Worked size: 8 + 8 + 1 = 17 body bytes, and GetFullPackBufSize returns 19. The
	        // allocate calls rely on this being exactly the count that PutUnzipBuf writes.
	        nCount+=1;	//是否已领取奖励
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
	        taskRefId=_buf.getLong();		//子任务配置id
	        curCounter=_buf.getLong();		//当前计数
	        // Any nonzero byte reads as taken, while the writer emits only 1 for true and 0 for
	        // false.
	        hasTookReward=(_buf.get()!=0);		//是否已领取奖励
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(taskRefId);		//子任务配置id
	        _buf.putLong(curCounter);		//当前计数
	        // The bool is narrowed to a single byte, which is why GetBufSize counts 1 for it.
	        _buf.put((byte)(hasTookReward?1:0));		//是否已领取奖励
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
