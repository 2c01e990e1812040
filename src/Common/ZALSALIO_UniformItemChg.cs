/*
 * Describes an item change: its uniform id, its count, its count before modifiers and a list of
 * ZALSALIO_UniformItemFix entries. PutUnzipBuf writes the three longs, then a short entry count,
 * then each entry as an int length from its own GetBufSize followed by its body. ReadUnzipBuf
 * reverses this and uses each length to jump to the next entry. GetBufSize counts the same pieces,
 * so it and PutUnzipBuf must change together whenever the layout does.
 */
using System.Collections.Generic;

namespace Common
{
	/// <summary>
	/// An item change: uniform id, count after modifiers, count before them, and the modifiers applied.
	/// </summary>
	public class ZALSALIO_UniformItemChg:PelneVia._IALProtocolStructure
	{
	    //统一物品id
	    private long uniformId;
	    //数量
	    private long count;
	    //修正前数量
	    private long srcCount;
	    //数值修正列表
	    private List<Common.ZALSALIO_UniformItemFix> fixList;
	    public ZALSALIO_UniformItemChg()
	    {
	        uniformId=0;
	        count=0;
	        srcCount=0;
	        // The list starts empty rather than null, because GetBufSize and PutUnzipBuf read its
	        // Count; a null passed to setFixList would make them throw.
	        fixList=new List<Common.ZALSALIO_UniformItemFix>();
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
	    //统一物品id
	    public long getUniformId()
	    {
	        return uniformId;
	    }
	    //统一物品id
	    public void setUniformId(long _uniformId)
	    {
	        uniformId=_uniformId;
	    }
	    //数量
	    public long getCount()
	    {
	        return count;
	    }
	    //数量
	    public void setCount(long _count)
	    {
	        count=_count;
	    }
	    //修正前数量
	    public long getSrcCount()
	    {
	        return srcCount;
	    }
	    //修正前数量
	    public void setSrcCount(long _srcCount)
	    {
	        srcCount=_srcCount;
	    }
	    //数值修正列表
	    public List<Common.ZALSALIO_UniformItemFix> getFixList()
	    {
	        return fixList;
	    }
	    //数值修正列表
	    public void setFixList(List<Common.ZALSALIO_UniformItemFix> _fixList)
	    {
	        // Stores the caller's list itself, so later changes to that list show up in the next
	        // write.
	        fixList=_fixList;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=8;	//统一物品id
	        nCount+=8;	//数量
	        nCount+=8;	//修正前数量
	        // The 2 is the short entry count, and each entry then adds a 4-byte length plus its
	        // body. With two fixes: 24+2+2*(4+4) = 42 bytes, or 44 with the header.
	        nCount+=2;	//数值修正列表
	        for(int i=0;i<fixList.Count;i++)
	        {
	            nCount+=4+fixList[i].GetBufSize();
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
	        uniformId=_buf.getLong();		//统一物品id
	        count=_buf.getLong();		//数量
	        srcCount=_buf.getLong();		//修正前数量
	        //数值修正列表: short count, then the entries
	        short fixListCount=_buf.getShort();
	        // Entries are added to the current fixList, so a fresh instance ends up with exactly
	        // the entries on the wire; a zero or negative count adds none.
	        for(int i=0;i<fixListCount;i++)
	        {
	            Common.ZALSALIO_UniformItemFix fixListItem=new Common.ZALSALIO_UniformItemFix();
	            int fixListLen=_buf.getInt();
	            int fixListPos=_buf.getCurPos();
	            fixListItem.ReadUnzipBuf(_buf);
	            // Jumps to the recorded start plus the length prefix, so the whole entry is
	            // skipped even when its body is longer than what ZALSALIO_UniformItemFix reads.
	            _buf.setPosition(fixListPos+fixListLen);
	            fixList.Add(fixListItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(uniformId);		//统一物品id
	        _buf.putLong(count);		//数量
	        _buf.putLong(srcCount);		//修正前数量
	        // The count travels as a short, so the list must stay within 32767 entries.
	        _buf.putShort((short)fixList.Count);		//数值修正列表
	        for(int i=0;i<fixList.Count;i++)
	        {
	            _buf.putInt(fixList[i].GetBufSize());
	            fixList[i].PutUnzipBuf(_buf);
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
