/*
 * Carries a reply listing activity info entries. The body is a 2-byte entry count, then for each
 * entry a 4-byte length and that entry's own encoding. Sizing, writing and reading all walk the
 * list in this layout, so the three must change together. Senders set or fill the list and call
 * makeFullPackage or makePackage; receivers call readPackage.
 */
using System.Collections.Generic;

namespace ZALSALIO.p016_ActivityOp
{
	/// <summary>
	/// Reply with the player's activities.
	/// </summary>
	public class ZALSALIO_016_001_RetActivityData:PelneVia._IALProtocolStructure
	{
	    //活动列表
	    private List<Common.Common_ActivityInfo> activityInfoList;
	    public ZALSALIO_016_001_RetActivityData()
	    {
	        // An empty list rather than none, so a fresh instance encodes as a 2-byte body with
	        // count 0.
	        activityInfoList=new List<Common.Common_ActivityInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 16;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 1;
	    }
	    //活动列表
	    public List<Common.Common_ActivityInfo> getActivityInfoList()
	    {
	        return activityInfoList;
	    }
	    //活动列表
	    public void setActivityInfoList(List<Common.Common_ActivityInfo> _activityInfoList)
	    {
	        activityInfoList=_activityInfoList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//活动列表
	        for(int i=0;i<activityInfoList.Count;i++)
	        {
	            // Per entry, 4 for its length prefix plus its own size; entries of 8 and 5 bytes
	            // give 2 + 12 + 9 = 23.
	            nCount+=4+activityInfoList[i].GetBufSize();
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
	        //活动列表: short count, then the entries
	        short activityInfoListCount=_buf.getShort();
	        for(int i=0;i<activityInfoListCount;i++)
	        {
	            Common.Common_ActivityInfo activityInfoListItem=new Common.Common_ActivityInfo();
	            // The length lets the reader locate the next entry by position rather than by how
	            // far the entry's own reader advances.
	            int activityInfoListLen=_buf.getInt();
	            int activityInfoListPos=_buf.getCurPos();
	            activityInfoListItem.ReadUnzipBuf(_buf);
	            // Sets the position to this entry's start plus its stated length, ready for the
	            // next entry's prefix.
	            _buf.setPosition(activityInfoListPos+activityInfoListLen);
	            // Decoded entries go onto the end of the list this instance already holds.
	            activityInfoList.Add(activityInfoListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putShort((short)activityInfoList.Count);		//活动列表
	        for(int i=0;i<activityInfoList.Count;i++)
	        {
	            // This prefix is what the reader uses to skip to the next entry, so the entry's
	            // GetBufSize must match its PutUnzipBuf output.
	            _buf.putInt(activityInfoList[i].GetBufSize());
	            activityInfoList[i].PutUnzipBuf(_buf);
	        }
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Body plus 2 order bytes; for an empty list that is 4 bytes.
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
	        // ReadUnzipBuf starts with the entry count, so these bytes must begin at the body, as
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
