/*
 * Carries a list of Common.Common_AchieveInfo entries for protocol 16/11 and converts it to and
 * from bytes through PelneVia.ALProtocolBuf. The body is a 2-byte count, then each entry preceded
 * by its own 4-byte length. GetBufSize adds those prefixes to the entries' sizes so the byte-array
 * builders can allocate exactly. ReadUnzipBuf uses each prefix to move past its entry.
 */
using System.Collections.Generic;

namespace ZALSALIO.p016_ActivityOp
{
	/// <summary>
	/// Reply with the player's achievements.
	/// </summary>
	public class ZALSALIO_016_011_RetAchieveData:PelneVia._IALProtocolStructure
	{
	    //成就列表
	    private List<Common.Common_AchieveInfo> achieveInfoList;
	    public ZALSALIO_016_011_RetAchieveData()
	    {
	        // Starts as an empty list, so sizing and writing work before any setter call; an empty
	        // list encodes as the 2-byte count alone.
	        achieveInfoList=new List<Common.Common_AchieveInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 16;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 11;
	    }
	    //成就列表
	    public List<Common.Common_AchieveInfo> getAchieveInfoList()
	    {
	        return achieveInfoList;
	    }
	    //成就列表
	    public void setAchieveInfoList(List<Common.Common_AchieveInfo> _achieveInfoList)
	    {
	        // Stores the given reference; after a null list, GetBufSize, PutUnzipBuf and
	        // ReadUnzipBuf throw.
	        achieveInfoList=_achieveInfoList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//成就列表
	        for(int i=0;i<achieveInfoList.Count;i++)
	        {
	            // Each entry costs its length prefix plus its body, so two 10-byte entries give
	            // 2+14+14=30.
	            nCount+=4+achieveInfoList[i].GetBufSize();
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
	        //成就列表: short count, then the entries
	        short achieveInfoListCount=_buf.getShort();
	        // A count of zero or less reads no entries, and results are appended to whatever list
	        // is already held.
	        for(int i=0;i<achieveInfoListCount;i++)
	        {
	            Common.Common_AchieveInfo achieveInfoListItem=new Common.Common_AchieveInfo();
	            int achieveInfoListLen=_buf.getInt();
	            int achieveInfoListPos=_buf.getCurPos();
	            achieveInfoListItem.ReadUnzipBuf(_buf);
	            // Moves the cursor to the end the prefix declares, so the next entry starts at the
	            // right offset even if the entry reader consumed fewer bytes.
	            _buf.setPosition(achieveInfoListPos+achieveInfoListLen);
	            achieveInfoList.Add(achieveInfoListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The count is cast to short; above 32767 it wraps negative, and the reader then reads
	        // no entries.
	        _buf.putShort((short)achieveInfoList.Count);		//成就列表
	        for(int i=0;i<achieveInfoList.Count;i++)
	        {
	            _buf.putInt(achieveInfoList[i].GetBufSize());
	            achieveInfoList[i].PutUnzipBuf(_buf);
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
