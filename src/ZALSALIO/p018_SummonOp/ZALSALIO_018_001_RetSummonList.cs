/*
 * Carries a list of Common.ZALSALIO_SummonInfo entries for protocol 18/1 and converts it to and
 * from bytes through PelneVia.ALProtocolBuf. The body is a 2-byte count, then each entry preceded
 * by a 4-byte length. GetBufSize sums those prefixes and the entries' sizes so the byte-array
 * builders allocate exactly. ReadUnzipBuf uses each prefix to move past its entry.
 */
using System.Collections.Generic;

namespace ZALSALIO.p018_SummonOp
{
	/// <summary>
	/// Reply with the player's summon stone slots.
	/// </summary>
	public class ZALSALIO_018_001_RetSummonList:PelneVia._IALProtocolStructure
	{
	    //召唤石槽位列表
	    private List<Common.ZALSALIO_SummonInfo> summonInfoList;
	    public ZALSALIO_018_001_RetSummonList()
	    {
	        // Starts empty, so an unset message encodes as just the 2-byte count.
	        summonInfoList=new List<Common.ZALSALIO_SummonInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 18;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 1;
	    }
	    //召唤石槽位列表
	    public List<Common.ZALSALIO_SummonInfo> getSummonInfoList()
	    {
	        return summonInfoList;
	    }
	    //召唤石槽位列表
	    public void setSummonInfoList(List<Common.ZALSALIO_SummonInfo> _summonInfoList)
	    {
	        // Keeps the given reference; after a null list, sizing, writing and reading throw.
	        summonInfoList=_summonInfoList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//召唤石槽位列表
	        for(int i=0;i<summonInfoList.Count;i++)
	        {
	            // Each entry costs a 4-byte prefix plus its body, so three 8-byte entries give
	            // 2+12+12+12=38.
	            nCount+=4+summonInfoList[i].GetBufSize();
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
	        //召唤石槽位列表: short count, then the entries
	        short summonInfoListCount=_buf.getShort();
	        // A zero or negative count reads nothing, and entries are appended to the list already
	        // held.
	        for(int i=0;i<summonInfoListCount;i++)
	        {
	            Common.ZALSALIO_SummonInfo summonInfoListItem=new Common.ZALSALIO_SummonInfo();
	            int summonInfoListLen=_buf.getInt();
	            int summonInfoListPos=_buf.getCurPos();
	            summonInfoListItem.ReadUnzipBuf(_buf);
	            // Moves to the end the prefix declares, so the next entry is read from the right
	            // offset whatever the entry reader consumed.
	            _buf.setPosition(summonInfoListPos+summonInfoListLen);
	            summonInfoList.Add(summonInfoListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The count is cast to short; a list longer than 32767 wraps negative, and the reader
	        // then reads no entries.
	        _buf.putShort((short)summonInfoList.Count);		//召唤石槽位列表
	        for(int i=0;i<summonInfoList.Count;i++)
	        {
	            _buf.putInt(summonInfoList[i].GetBufSize());
	            summonInfoList[i].PutUnzipBuf(_buf);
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
