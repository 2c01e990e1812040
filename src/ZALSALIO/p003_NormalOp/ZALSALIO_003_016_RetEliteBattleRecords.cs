/*
 * Carries one page of elite battle records, a record type, the current page, the total page count
 * and a list of record entries, and converts it to and from bytes. The body is three ints, then a
 * short count, then each entry as a 4-byte length followed by its own bytes. GetBufSize,
 * PutUnzipBuf and ReadUnzipBuf follow the same order, and the full forms put main order 3 and sub
 * order 16 in front.
 */
using System.Collections.Generic;

namespace ZALSALIO.p003_NormalOp
{
	/// <summary>
	/// One page of elite battle records.
	/// </summary>
	public class ZALSALIO_003_016_RetEliteBattleRecords:PelneVia._IALProtocolStructure
	{
	    //录像类型
	    private int type;
	    //当前页
	    private int curPage;
	    //总页数
	    private int totalPage;
	    //录像列表
	    private List<ZALSALIO_EliteBattleRecordInfo> records;
	    public ZALSALIO_003_016_RetEliteBattleRecords()
	    {
	        type=0;
	        curPage=0;
	        totalPage=0;
	        // The list starts empty, not null, since the size, write and read steps use Count and
	        // Add without a check.
	        records=new List<ZALSALIO_EliteBattleRecordInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 3;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 16;
	    }
	    //录像类型
	    public int getType()
	    {
	        return type;
	    }
	    //录像类型
	    public void setType(int _type)
	    {
	        type=_type;
	    }
	    //当前页
	    public int getCurPage()
	    {
	        return curPage;
	    }
	    //当前页
	    public void setCurPage(int _curPage)
	    {
	        curPage=_curPage;
	    }
	    //总页数
	    public int getTotalPage()
	    {
	        return totalPage;
	    }
	    //总页数
	    public void setTotalPage(int _totalPage)
	    {
	        totalPage=_totalPage;
	    }
	    //录像列表
	    public List<ZALSALIO_EliteBattleRecordInfo> getRecords()
	    {
	        return records;
	    }
	    //录像列表
	    public void setRecords(List<ZALSALIO_EliteBattleRecordInfo> _records)
	    {
	        records=_records;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        // Example: an empty page is 4+4+4+2 = 14 bytes; two 30-byte records make it 14 + 2×34
	        // = 82, or 84 with the header.
	        int nCount=0;
	        nCount+=4;	//录像类型
	        nCount+=4;	//当前页
	        nCount+=4;	//总页数
	        nCount+=2;	//录像列表
	        for(int i=0;i<records.Count;i++)
	        {
	            // Each record adds its 4-byte length prefix on top of its own GetBufSize.
	            nCount+=4+records[i].GetBufSize();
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
	        // The three ints are read in the order written: type, curPage, totalPage.
	        type=_buf.getInt();		//录像类型
	        curPage=_buf.getInt();		//当前页
	        totalPage=_buf.getInt();		//总页数
	        //录像列表: short count, then the entries
	        short recordsCount=_buf.getShort();
	        // Records are appended to the current list; a zero or negative count adds none.
	        for(int i=0;i<recordsCount;i++)
	        {
	            ZALSALIO_EliteBattleRecordInfo recordsItem=new ZALSALIO_EliteBattleRecordInfo();
	            int recordsLen=_buf.getInt();
	            int recordsPos=_buf.getCurPos();
	            recordsItem.ReadUnzipBuf(_buf);
	            // Setting the position from the declared length, not from what the record
	            // consumed, keeps the next record aligned.
	            _buf.setPosition(recordsPos+recordsLen);
	            records.Add(recordsItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putInt(type);		//录像类型
	        _buf.putInt(curPage);		//当前页
	        _buf.putInt(totalPage);		//总页数
	        // The count is a 16-bit short, filling the 2 bytes reserved in GetBufSize.
	        _buf.putShort((short)records.Count);		//录像列表
	        for(int i=0;i<records.Count;i++)
	        {
	            // The prefix is the record's GetBufSize, the figure the reader adds to find the
	            // next record.
	            _buf.putInt(records[i].GetBufSize());
	            records[i].PutUnzipBuf(_buf);
	        }
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // The buffer is exactly full only if GetBufSize matches each write in PutUnzipBuf.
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
	        // Header and body go from the buffer's current position, taking GetFullPackBufSize
	        // bytes.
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
	        // The first value read is type, so the array must start with the body, as makePackage
	        // produces it.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
