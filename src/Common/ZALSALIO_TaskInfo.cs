/*
 * Holds one task's instance id, config id and current counter, and moves them to and from an
 * ALProtocolBuf as three longs in field order. GetBufSize gives the 24-byte body. PutUnzipBuf
 * writes that body and ReadUnzipBuf reads it back, while the makeFullPackage forms put the two
 * order bytes in front of it. Nothing in the body names the fields, so readers must take them in
 * the same order they were written.
 */
namespace Common
{
	/// <summary>
	/// One task of the player: instance, task config and counter.
	/// </summary>
	public class ZALSALIO_TaskInfo:PelneVia._IALProtocolStructure
	{
	    //任务实例id
	    private long instanceId;
	    //任务配置id
	    private long taskRefId;
	    //当前计数
	    private long curCounter;
	    public ZALSALIO_TaskInfo()
	    {
	        // All three fields start at zero, so an instance never filled in still writes a full
	        // 24-byte body.
	        instanceId=0;
	        taskRefId=0;
	        curCounter=0;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        // Both order bytes are 0 here, so a full package of this structure starts with the
	        // header bytes 0 and 0.
	        return 0;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 0;
	    }
	    //任务实例id
	    public long getInstanceId()
	    {
	        return instanceId;
	    }
	    //任务实例id
	    public void setInstanceId(long _instanceId)
	    {
	        instanceId=_instanceId;
	    }
	    //任务配置id
	    public long getTaskRefId()
	    {
	        return taskRefId;
	    }
	    //任务配置id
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
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // Each long field counts 8 bytes, so 8+8+8 gives 24, which makePackage uses as the
	        // exact buffer capacity.
	        nCount+=8;	//任务实例id
	        nCount+=8;	//任务配置id
	        nCount+=8;	//当前计数
	        return nCount;
	    }
	    //获取完整包大小(协议包包含协议头和数据流)
	    public int GetFullPackBufSize()
	    {
	        // Adds the two header bytes from getMainOrder and getSubOrder, so 2+24 = 26.
	        return 2+GetBufSize();
	    }
	    //从压缩流中解析协议
	    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The read order must match PutUnzipBuf exactly; swapping two lines would load the
	        // config id into the instance id without any error.
	        instanceId=_buf.getLong();		//任务实例id
	        taskRefId=_buf.getLong();		//任务配置id
	        curCounter=_buf.getLong();		//当前计数
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(instanceId);		//任务实例id
	        _buf.putLong(taskRefId);		//任务配置id
	        _buf.putLong(curCounter);		//当前计数
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        int nCapacity=GetBufSize()+2;
	        PelneVia.ALProtocolBuf _buf=PelneVia.ALProtocolBuf.allocate(nCapacity);
	        _buf.put(this.getMainOrder());
	        _buf.put(this.getSubOrder());
	        // The body follows the two header bytes in the same buffer and fills the 26 bytes
	        // allocated above.
	        PutUnzipBuf(_buf);
	        return _buf.getBuf();
	    }
	    //写入调用者的缓冲区(需已留足空间)，空缓冲区不处理
	    public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
	    {
	        if(_recBuf==null)
	        {
	            // A null buffer gets nothing written and raises nothing, so the caller gets no
	            // sign that the task was skipped.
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
	        // This pairs with makePackage, which writes no header, because ReadUnzipBuf takes the
	        // first long straight away.
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        // Reading starts at the buffer's current position, so the caller must place it past
	        // any header first.
	        ReadUnzipBuf(_buf);
	    }
	};
}
