/*
 * Holds the list summary of one mail (an id, a title, a sender name, four timestamps and an
 * attachment flag) and converts it to and from the ALProtocolBuf stream. The body size varies with
 * the two strings, whose encoded size comes from ALProtocolCommon.GetStringBufSize. GetBufSize
 * therefore has to be evaluated on the current values before any buffer is allocated. Write and
 * read follow the same field order, with the strings in second and third place. The package
 * helpers add the two order bytes only in the full form.
 */
namespace Common
{
	/// <summary>
	/// Brief of one mail in the mail list.
	/// </summary>
	public class ZALSALIO_MailBrief:PelneVia._IALProtocolStructure
	{
	    //邮件id
	    private long sId;
	    //标题
	    private string title;
	    //发件人名字
	    private string senderName;
	    //阅读时间,0为未读
	    private long readTime;
	    //发送时间
	    private long createTime;
	    //领取附件时间
	    private long pickUpTime;
	    //是否带附件
	    private bool isReward;
	    //过期时间
	    private long expireTime;
	    public ZALSALIO_MailBrief()
	    {
	        sId=0;
	        // Strings start empty rather than null, because GetBufSize and PutUnzipBuf pass them
	        // straight to the string helpers.
	        title=string.Empty;
	        senderName=string.Empty;
	        readTime=0;
	        createTime=0;
	        pickUpTime=0;
	        isReward=false;
	        expireTime=0;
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
	    //标题
	    public string getTitle()
	    {
	        return title;
	    }
	    //标题
	    public void setTitle(string _title)
	    {
	        title=_title;
	    }
	    //发件人名字
	    public string getSenderName()
	    {
	        return senderName;
	    }
	    //发件人名字
	    public void setSenderName(string _senderName)
	    {
	        senderName=_senderName;
	    }
	    //阅读时间,0为未读
	    public long getReadTime()
	    {
	        return readTime;
	    }
	    //阅读时间,0为未读
	    public void setReadTime(long _readTime)
	    {
	        readTime=_readTime;
	    }
	    //发送时间
	    public long getCreateTime()
	    {
	        return createTime;
	    }
	    //发送时间
	    public void setCreateTime(long _createTime)
	    {
	        createTime=_createTime;
	    }
	    //领取附件时间
	    public long getPickUpTime()
	    {
	        return pickUpTime;
	    }
	    //领取附件时间
	    public void setPickUpTime(long _pickUpTime)
	    {
	        pickUpTime=_pickUpTime;
	    }
	    //是否带附件
	    public bool getIsReward()
	    {
	        return isReward;
	    }
	    //是否带附件
	    public void setIsReward(bool _isReward)
	    {
	        isReward=_isReward;
	    }
	    //过期时间
	    public long getExpireTime()
	    {
	        return expireTime;
	    }
	    //过期时间
	    public void setExpireTime(long _expireTime)
	    {
	        expireTime=_expireTime;
	    }
	    //获取压缩后的数据流大小(字节)
	    public int GetBufSize()
	    {
	        int nCount=0;
	        nCount+=8;	//邮件id
	        // Strings take a variable number of bytes. The body is 41 fixed bytes (five longs and
	        // one flag byte) plus the encoded sizes of title and senderName.
	        nCount+=PelneVia.ALProtocolCommon.GetStringBufSize(title);	//标题
	        nCount+=PelneVia.ALProtocolCommon.GetStringBufSize(senderName);	//发件人名字
	        nCount+=8;	//阅读时间,0为未读
	        nCount+=8;	//发送时间
	        nCount+=8;	//领取附件时间
	        nCount+=1;	//是否带附件
	        nCount+=8;	//过期时间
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
	        // Each string is read with the buffer's own string decoder. getString, putString and
	        // GetStringBufSize must agree on the string's form, or every later field shifts.
	        title=_buf.getString();		//标题
	        senderName=_buf.getString();		//发件人名字
	        readTime=_buf.getLong();		//阅读时间,0为未读
	        createTime=_buf.getLong();		//发送时间
	        pickUpTime=_buf.getLong();		//领取附件时间
	        isReward=(_buf.get()!=0);		//是否带附件
	        expireTime=_buf.getLong();		//过期时间
	    }
	    //组压缩流包
	    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
	    {
	        _buf.putLong(sId);		//邮件id
	        _buf.putString(title);		//标题
	        _buf.putString(senderName);		//发件人名字
	        _buf.putLong(readTime);		//阅读时间,0为未读
	        _buf.putLong(createTime);		//发送时间
	        _buf.putLong(pickUpTime);		//领取附件时间
	        // The attachment flag sits between pickUpTime and expireTime, so it is the only single
	        // byte among the longs at the end of the body.
	        _buf.put((byte)(isReward?1:0));		//是否带附件
	        _buf.putLong(expireTime);		//过期时间
	    }
	    //生成完整协议包(协议包包含协议头和数据流)
	    public byte[] makeFullPackage()
	    {
	        // For example, if title and senderName each encode to 10 bytes, the body is 41 + 20 =
	        // 61 and this allocation is 63.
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
