/*
 * Holds the list of unlocked head icon backgrounds for message 3/29 and converts it to and from
 * the protocol byte stream. The body is a short entry count, then each entry as a 4-byte length
 * followed by that entry's own bytes. GetBufSize computes this same layout, so makeFullPackage and
 * makePackage can size the buffer before PutUnzipBuf fills it. Full packages put the main and sub
 * order bytes first, while makePackage and readPackage handle the body alone.
 */
using System.Collections.Generic;

namespace ZALSALIO.p003_NormalOp
{
	/// <summary>
	/// Reply with the head icon backgrounds the player has unlocked.
	/// </summary>
	public class ZALSALIO_003_029_RetIconBgkList:PelneVia._IALProtocolStructure
	{
	    //已解锁的头像背景列表
	    private List<Common.Common_IconBgk> iconBgks;
	    /// <summary>
	    /// Starts with an empty list, so a fresh instance sizes to 2 bytes and writes a count of
	    /// zero.
	    /// </summary>
	    public ZALSALIO_003_029_RetIconBgkList()
	    {
	        iconBgks=new List<Common.Common_IconBgk>();
	    }
	    //获取协议主序号
	    public byte getMainOrder()
	    {
	        return 3;
	    }
	    //获取协议副序号
	    public byte getSubOrder()
	    {
	        return 29;
	    }
	    //已解锁的头像背景列表
	    public List<Common.Common_IconBgk> getIconBgks()
	    {
	        return iconBgks;
	    }
	    //已解锁的头像背景列表
	    public void setIconBgks(List<Common.Common_IconBgk> _iconBgks)
	    {
	        // Keeps the caller's list itself, not a copy, so later changes to that list show up in
	        // the next size or write.
	        iconBgks=_iconBgks;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        // These 2 bytes match the short count that PutUnzipBuf writes first.
	        nCount+=2;	//已解锁的头像背景列表
	        for(int i=0;i<iconBgks.Count;i++)
	        {
	            // Each entry costs its 4-byte length prefix plus its own size. With entries of 10
	            // and 6 bytes, the body is 2 + 14 + 10 = 26 bytes and the full package is 28.
	            nCount+=4+iconBgks[i].GetBufSize();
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
	        //已解锁的头像背景列表: short count, then the entries
	        short iconBgksCount=_buf.getShort();
	        // Entries are appended to whatever the list already holds, so reading into a used
	        // instance adds to its old entries.
	        for(int i=0;i<iconBgksCount;i++)
	        {
	            Common.Common_IconBgk iconBgksItem=new Common.Common_IconBgk();
	            int iconBgksLen=_buf.getInt();
	            int iconBgksPos=_buf.getCurPos();
	            iconBgksItem.ReadUnzipBuf(_buf);
	            // Jumps to the end of the declared length instead of relying on how far the
	            // entry's reader moved, so the next entry starts where the writer put it.
	            _buf.setPosition(iconBgksPos+iconBgksLen);
	            iconBgks.Add(iconBgksItem);
	        }
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putShort((short)iconBgks.Count);		//已解锁的头像背景列表
	        for(int i=0;i<iconBgks.Count;i++)
	        {
	            // The length prefix must equal what the entry's PutUnzipBuf then writes, because
	            // ReadUnzipBuf uses it to find the next entry.
	            _buf.putInt(iconBgks[i].GetBufSize());
	            iconBgks[i].PutUnzipBuf(_buf);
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
