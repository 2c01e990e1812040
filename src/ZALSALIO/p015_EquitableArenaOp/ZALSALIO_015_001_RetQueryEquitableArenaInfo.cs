/*
 * Carries a reply listing equitable arena info entries. The body is a 2-byte entry count, then for
 * each entry a 4-byte length and that entry's own encoding. GetBufSize, PutUnzipBuf and
 * ReadUnzipBuf each walk the list in this same layout. Senders fill or replace the list and call
 * makeFullPackage or makePackage; receivers call readPackage.
 */
using System.Collections.Generic;

namespace ZALSALIO.p015_EquitableArenaOp
{
	/// <summary>
	/// Reply with the player's state in every equitable arena.
	/// </summary>
	public class ZALSALIO_015_001_RetQueryEquitableArenaInfo:PelneVia._IALProtocolStructure
	{
	    //公平竞技场列表
	    private List<Common.Common_EquitableArenaInfo> equitableArenaList;
	    public ZALSALIO_015_001_RetQueryEquitableArenaInfo()
	    {
	        // The list starts empty so that sizing and writing work on a fresh instance, giving a
	        // 2-byte body that holds a count of 0.
	        equitableArenaList=new List<Common.Common_EquitableArenaInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 15;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 1;
	    }
	    //公平竞技场列表
	    public List<Common.Common_EquitableArenaInfo> getEquitableArenaList()
	    {
	        return equitableArenaList;
	    }
	    //公平竞技场列表
	    public void setEquitableArenaList(List<Common.Common_EquitableArenaInfo> _equitableArenaList)
	    {
	        equitableArenaList=_equitableArenaList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//公平竞技场列表
	        for(int i=0;i<equitableArenaList.Count;i++)
	        {
	            // Each entry costs its 4-byte length prefix plus its own size; entries of 10 and 6
	            // bytes give 2 + 14 + 10 = 26.
	            nCount+=4+equitableArenaList[i].GetBufSize();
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
	        //公平竞技场列表: short count, then the entries
	        short equitableArenaListCount=_buf.getShort();
	        for(int i=0;i<equitableArenaListCount;i++)
	        {
	            Common.Common_EquitableArenaInfo equitableArenaListItem=new Common.Common_EquitableArenaInfo();
	            // The length prefix lets the reader find the next entry independently of how much
	            // the entry's own reader consumes.
	            int equitableArenaListLen=_buf.getInt();
	            int equitableArenaListPos=_buf.getCurPos();
	            equitableArenaListItem.ReadUnzipBuf(_buf);
	            // The position jumps to where this entry began plus its stated length, so the next
	            // length prefix is read from the right place.
	            _buf.setPosition(equitableArenaListPos+equitableArenaListLen);
	            // Decoded entries are appended to the list this instance already holds.
	            equitableArenaList.Add(equitableArenaListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putShort((short)equitableArenaList.Count);		//公平竞技场列表
	        for(int i=0;i<equitableArenaList.Count;i++)
	        {
	            // The prefix is the entry's GetBufSize, which must equal what its PutUnzipBuf
	            // writes, or the reader's jump lands in the wrong place.
	            _buf.putInt(equitableArenaList[i].GetBufSize());
	            equitableArenaList[i].PutUnzipBuf(_buf);
	        }
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // Exact sizing: with an empty list this is 2 + 2 = 4 bytes.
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
