/*
 * Carries an error code and two task instance ids, source then target, as a 20-byte body with
 * order bytes 12 and 6 in front. The reader and the writer both go int, long, long. Because the
 * body has no tags, swapping the two long reads would silently exchange the ids.
 */
using System;
using PelneVia;
using Common;

namespace  ZALSALIO.p012_TaskOp
{
public class  ZALSALIO_012_006_RetConfirmSwitchTask : _IALProtocolStructure
{
private int    errCode;///<<错误码>>///
private long    fromTaskInstaceId;///<<效果移除的任务>>///
private long    toTaskInstaceId;
public ZALSALIO_012_006_RetConfirmSwitchTask(){
	   errCode=0;///<<错误码>>///
	   fromTaskInstaceId=0;///<<效果移除的任务>>///
	   toTaskInstaceId=0;
}
public byte getMainOrder()
{
	return 12;
}
public byte getSubOrder()
{
	return 6;
}
public int getErrCode()
{
	return errCode;
}
public void setErrCode(int _errCode)
{
	  errCode=_errCode;

}
public long getFromTaskInstaceId()
{
	return fromTaskInstaceId;
}
public void setFromTaskInstaceId(long _fromTaskInstaceId)
{
	  fromTaskInstaceId=_fromTaskInstaceId;

}
public long getToTaskInstaceId()
{
	return toTaskInstaceId;
}
public void setToTaskInstaceId(long _toTaskInstaceId)
{
	  toTaskInstaceId=_toTaskInstaceId;

}
//计算包体大小
public int     GetBufSize()
{
	int len=0;
	// 4 bytes of errCode plus 8 bytes for each of the two ids: 4 + 8 + 8 = 20.
	len+=20;
	return len;
}
//计算包带包帽大小
public int     GetFullPackBufSize()
{
	int len=0;
	// The 20-byte body plus the two order bytes.
	len+=22;
	return len;
}
//读协议体
public void    ReadUnzipBuf( ALProtocolBuf  _buf)
{
 	
	//错误码
	errCode=_buf.getInt();
	//效果移除的任务
	fromTaskInstaceId=_buf.getLong();
	{
		toTaskInstaceId=_buf.getLong();
	}
}
//写协议体
public void    PutUnzipBuf(ALProtocolBuf _buf)
{
 	
	//错误码
	_buf.putInt(this.errCode);
	//效果移除的任务
	_buf.putLong(this.fromTaskInstaceId);
	// The target id goes last, matching the order in which ReadUnzipBuf reads it.
	_buf.putLong(this.toTaskInstaceId);
}
//创建整个包
public Byte[] makeFullPackage()
{
	int len = GetBufSize() + 2;
	ALProtocolBuf buf=ALProtocolBuf.allocate( len) ;
	buf.put(getMainOrder());
	buf.put(getSubOrder());
	PutUnzipBuf(buf);
	return buf.getBuf();
}
//创建整个包
public void makeFullPackage(ALProtocolBuf _recBuf)
{
	// A null buffer leaves nothing written and raises nothing.
	if (_recBuf == null)
	{
		return;
	}
	 _recBuf.put(getMainOrder());
	 _recBuf.put(getSubOrder());
	PutUnzipBuf(_recBuf);
}
//创建协议体
public Byte[] makePackage()
{
	int len = GetBufSize();
	ALProtocolBuf buf=ALProtocolBuf.allocate( len ) ;
	PutUnzipBuf(buf);
	return buf.getBuf();
}
//解析协议体
public void readPackage(Byte[] _buf)
{
	ALProtocolBuf buf= new ALProtocolBuf( _buf);
	ReadUnzipBuf(buf);
}

//解析协议体
public void readPackage(ALProtocolBuf _buf)
{
	ReadUnzipBuf(_buf);
}
}//class
}
