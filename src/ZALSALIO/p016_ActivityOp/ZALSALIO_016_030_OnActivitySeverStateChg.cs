/*
 * Carries an activity id, its current step, the step's completion time and a server-done flag for
 * protocol 16/30, and serializes them through PelneVia.ALProtocolBuf into a fixed 17-byte body.
 * Writer and reader handle the fields in the same order: long, int, int, byte. GetBufSize must
 * equal that sum so the byte-array builders allocate the right capacity.
 */
namespace ZALSALIO.p016_ActivityOp
{
	/// <summary>
	/// An activity's server side state changed.
	/// </summary>
	public class ZALSALIO_016_030_OnActivitySeverStateChg:PelneVia._IALProtocolStructure
	{
	    //活动id
	    private long activityId;
	    //当前阶段
	    private int step;
	    //阶段完成时间
	    private int stepDoneTime;
	    //服务器是否已完成
	    private bool serverDoneState;
	    /// <summary>
	    /// All fields start at zero or false, so an unset message still encodes to 17 valid bytes.
	    /// </summary>
	    public ZALSALIO_016_030_OnActivitySeverStateChg()
	    {
	        activityId=0;
	        step=0;
	        stepDoneTime=0;
	        serverDoneState=false;
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 16;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 30;
	    }
	    //活动id
	    public long getActivityId()
	    {
	        return activityId;
	    }
	    //活动id
	    public void setActivityId(long _activityId)
	    {
	        activityId=_activityId;
	    }
	    //当前阶段
	    public int getStep()
	    {
	        return step;
	    }
	    //当前阶段
	    public void setStep(int _step)
	    {
	        step=_step;
	    }
	    //阶段完成时间
	    public int getStepDoneTime()
	    {
	        return stepDoneTime;
	    }
	    //阶段完成时间
	    public void setStepDoneTime(int _stepDoneTime)
	    {
	        stepDoneTime=_stepDoneTime;
	    }
	    //服务器是否已完成
	    public bool getServerDoneState()
	    {
	        return serverDoneState;
	    }
	    //服务器是否已完成
	    public void setServerDoneState(bool _serverDoneState)
	    {
	        serverDoneState=_serverDoneState;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // 8 + 4 + 4 + 1 = 17 bytes; a new field needs matching changes here and in both
	        // PutUnzipBuf and ReadUnzipBuf.
	        int nCount=0;
	        nCount+=8;	//活动id
	        nCount+=4;	//当前阶段
	        nCount+=4;	//阶段完成时间
	        nCount+=1;	//服务器是否已完成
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
	        activityId=_buf.getLong();		//活动id
	        step=_buf.getInt();		//当前阶段
	        stepDoneTime=_buf.getInt();		//阶段完成时间
	        // Any nonzero byte reads as true, not only the 1 that PutUnzipBuf writes.
	        serverDoneState=(_buf.get()!=0);		//服务器是否已完成
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(activityId);		//活动id
	        _buf.putInt(step);		//当前阶段
	        _buf.putInt(stepDoneTime);		//阶段完成时间
	        // The bool is stored as a single byte, 1 for true and 0 for false, which is the 1
	        // counted in GetBufSize.
	        _buf.put((byte)(serverDoneState?1:0));		//服务器是否已完成
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Allocates 19 bytes: the order bytes 16 and 30, then the 17-byte body.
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
	        // Null writes nothing; otherwise the caller's buffer must have room for 19 more bytes.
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
	        // Takes the 17-byte body alone; any header bytes must already be stripped, or every
	        // field would shift.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
