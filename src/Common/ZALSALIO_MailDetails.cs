/*
 * Holds one mail's id, content key, a list of string parameters and a nested attachment pack, and
 * converts them to and from the ALProtocolBuf stream. The parameter list is written as a 2-byte
 * count followed by each string, and the pack as a 4-byte length followed by its own body.
 * GetBufSize adds these pieces up from the current values, and PutUnzipBuf writes them in the same
 * order. ReadUnzipBuf reads them back and then skips to the declared end of the pack.
 */
using System.Collections.Generic;

namespace Common
{
	/// <summary>
	/// Content of one mail, sent when the mail is read.
	/// </summary>
	public class ZALSALIO_MailDetails:PelneVia._IALProtocolStructure
	{
	    //邮件id
	    private long sId;
	    //正文(多语言key)
	    private string content;
	    //正文参数
	    private List<string> contentParams;
	    //附件
	    private Common.ZALSALIO_UniformPack uniformPack;
	    public ZALSALIO_MailDetails()
	    {
	        sId=0;
	        content=string.Empty;
	        // Both the list and the pack start non-null, because GetBufSize and PutUnzipBuf walk
	        // the list and call into the pack without checks.
	        contentParams=new List<string>();
	        uniformPack=new Common.ZALSALIO_UniformPack();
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
	    //邮件id
	    public long getSId()
	    {
	        return sId;
	    }
	    //邮件id
	    public void setSId(long _sId)
	    {
	        sId=_sId;
	    }
	    //正文(多语言key)
	    public string getContent()
	    {
	        return content;
	    }
	    //正文(多语言key)
	    public void setContent(string _content)
	    {
	        content=_content;
	    }
	    //正文参数
	    public List<string> getContentParams()
	    {
	        return contentParams;
	    }
	    //正文参数
	    public void setContentParams(List<string> _contentParams)
	    {
	        contentParams=_contentParams;
	    }
	    //附件
	    public Common.ZALSALIO_UniformPack getUniformPack()
	    {
	        return uniformPack;
	    }
	    //附件
	    public void setUniformPack(Common.ZALSALIO_UniformPack _uniformPack)
	    {
	        uniformPack=_uniformPack;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=8;	//邮件id
	        nCount+=PelneVia.ALProtocolCommon.GetStringBufSize(content);	//正文(多语言key)
	        // Two bytes are counted for the parameter count, then each string's encoded size. With
	        // no parameters, the body is 14 fixed bytes plus the content string and the pack.
	        nCount+=2;	//正文参数
	        for(int i=0;i<contentParams.Count;i++)
	        {
	            nCount+=PelneVia.ALProtocolCommon.GetStringBufSize(contentParams[i]);
	        }
	        nCount+=4+uniformPack.GetBufSize();	//附件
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
	        sId=_buf.getLong();		//邮件id
	        content=_buf.getString();		//正文(多语言key)
	        //正文参数: short count, then the entries
	        short contentParamsCount=_buf.getShort();
	        // Entries are added to the current list, which is not cleared first. Reading twice
	        // into one instance leaves the earlier parameters in front of the new ones.
	        for(int i=0;i<contentParamsCount;i++)
	        {
	            contentParams.Add(_buf.getString());
	        }
	        //附件: 4-byte length, then the structure
	        int uniformPackLen=_buf.getInt();
	        int uniformPackPos=_buf.getCurPos();
	        uniformPack.ReadUnzipBuf(_buf);
	        // The next read starts at the pack's declared end, whatever the nested reader
	        // consumed, which keeps the position aligned with what PutUnzipBuf wrote.
	        _buf.setPosition(uniformPackPos+uniformPackLen);
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(sId);		//邮件id
	        _buf.putString(content);		//正文(多语言key)
	        // The count is cast to short, so the list must stay within short range for this value
	        // to match the strings written below and the reader's loop.
	        _buf.putShort((short)contentParams.Count);		//正文参数
	        for(int i=0;i<contentParams.Count;i++)
	        {
	            _buf.putString(contentParams[i]);
	        }
	        _buf.putInt(uniformPack.GetBufSize());		//附件
	        uniformPack.PutUnzipBuf(_buf);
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
