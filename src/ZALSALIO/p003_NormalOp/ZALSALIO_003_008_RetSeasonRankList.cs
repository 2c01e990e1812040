/*
 * Carries the reply to a season ranking list request, a single list of rank entries, and converts
 * it to and from bytes. The body is a short count followed by each entry as a 4-byte length and
 * the entry's own bytes, and GetBufSize, PutUnzipBuf and ReadUnzipBuf must agree on that layout.
 * The full-package forms put main order 3 and sub order 8 in front of the body.
 */
using System.Collections.Generic;

namespace ZALSALIO.p003_NormalOp
{
	/// <summary>
	/// Reply to the season ranking list request.
	/// </summary>
	public class ZALSALIO_003_008_RetSeasonRankList:PelneVia._IALProtocolStructure
	{
	    //排行榜列表
	    private List<Common.ZALSALIO_RankInfo> rankList;
	    public ZALSALIO_003_008_RetSeasonRankList()
	    {
	        rankList=new List<Common.ZALSALIO_RankInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 3;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 8;
	    }
	    //排行榜列表
	    public List<Common.ZALSALIO_RankInfo> getRankList()
	    {
	        return rankList;
	    }
	    //排行榜列表
	    public void setRankList(List<Common.ZALSALIO_RankInfo> _rankList)
	    {
	        rankList=_rankList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//排行榜列表
	        // Example: three 20-byte entries give 2 + 3×(4+20) = 74 bytes, or 76 with the header.
	        for(int i=0;i<rankList.Count;i++)
	        {
	            nCount+=4+rankList[i].GetBufSize();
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
	        //排行榜列表: short count, then the entries
	        short rankListCount=_buf.getShort();
	        // If the count read is zero or negative the loop does not run and the list is left as
	        // it was; otherwise entries are appended to it.
	        for(int i=0;i<rankListCount;i++)
	        {
	            Common.ZALSALIO_RankInfo rankListItem=new Common.ZALSALIO_RankInfo();
	            int rankListLen=_buf.getInt();
	            int rankListPos=_buf.getCurPos();
	            rankListItem.ReadUnzipBuf(_buf);
	            // Jumping to the start plus the declared length keeps the next entry aligned even
	            // if ReadUnzipBuf on the entry consumed fewer bytes.
	            _buf.setPosition(rankListPos+rankListLen);
	            rankList.Add(rankListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        // The count is written as a 16-bit short to fill the 2 bytes GetBufSize reserves for
	        // it.
	        _buf.putShort((short)rankList.Count);		//排行榜列表
	        for(int i=0;i<rankList.Count;i++)
	        {
	            // The prefix is the entry's GetBufSize, the number the reader adds to its start
	            // position.
	            _buf.putInt(rankList[i].GetBufSize());
	            rankList[i].PutUnzipBuf(_buf);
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
	        // The first value read is the entry count, so the array must hold the body alone, as
	        // makePackage returns it.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
