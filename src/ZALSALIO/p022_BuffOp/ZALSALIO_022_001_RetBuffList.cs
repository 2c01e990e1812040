/*
 * Replies with the player's buffs as message 22/1. The body is a short count and, for each buff,
 * its byte size as an int followed by its bytes. A full package puts the main and sub order bytes
 * ahead of the body. The three body methods walk the list in the same order, and the make methods
 * size the buffer from GetBufSize before PutUnzipBuf writes.
 */
using System.Collections.Generic;

namespace ZALSALIO.p022_BuffOp
{
	/// <summary>
	/// Reply with the player's buffs.
	/// </summary>
	public class ZALSALIO_022_001_RetBuffList:PelneVia._IALProtocolStructure
	{
	    //buff列表
	    private List<Common.ZALSALIO_BuffInfo> buffs;
	    public ZALSALIO_022_001_RetBuffList()
	    {
	        buffs=new List<Common.ZALSALIO_BuffInfo>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 22;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 1;
	    }
	    //buff列表
	    public List<Common.ZALSALIO_BuffInfo> getBuffs()
	    {
	        // Returns the held list, not a copy.
	        return buffs;
	    }
	    //buff列表
	    public void setBuffs(List<Common.ZALSALIO_BuffInfo> _buffs)
	    {
	        buffs=_buffs;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=2;	//buff列表
	        for(int i=0;i<buffs.Count;i++)
	        {
	            // Each buff costs its size plus four: three buffs of 6 bytes make 2+3×10, a
	            // 32-byte body.
	            nCount+=4+buffs[i].GetBufSize();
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
	        //buff列表: short count, then the entries
	        short buffsCount=_buf.getShort();
	        for(int i=0;i<buffsCount;i++)
	        {
	            Common.ZALSALIO_BuffInfo buffsItem=new Common.ZALSALIO_BuffInfo();
	            int buffsLen=_buf.getInt();
	            int buffsPos=_buf.getCurPos();
	            buffsItem.ReadUnzipBuf(_buf);
	            // Jumps to the end the prefix declares before the next length is read.
	            _buf.setPosition(buffsPos+buffsLen);
	            // Appends to the list already held; the constructor starts it empty.
	            buffs.Add(buffsItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putShort((short)buffs.Count);		//buff列表
	        for(int i=0;i<buffs.Count;i++)
	        {
	            _buf.putInt(buffs[i].GetBufSize());
	            buffs[i].PutUnzipBuf(_buf);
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
	        // A null buffer is left alone and nothing is written.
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
	        // Parses the bytes as a body without the two order bytes, the form makePackage
	        // returns.
	        PelneVia.ALProtocolBuf _recbuf=new PelneVia.ALProtocolBuf(_buf);
	        ReadUnzipBuf(_recbuf);
	    }
	    public void readPackage(PelneVia.ALProtocolBuf _buf)
	    {
	        ReadUnzipBuf(_buf);
	    }
	};
}
