/*
 * Carries an error code and a task instance id as a fixed 12-byte body, a 4-byte int followed by
 * an 8-byte long, with order bytes 12 and 2 in front when built as a full package. The fields
 * carry no tags, so reading and writing must keep the int-then-long order.
 */
using System;
using PelneVia;
using Common;

namespace  ZALSALIO.p012_TaskOp
{
public class  ZALSALIO_012_002_RetPickUpTaskPrize : _IALProtocolStructure
{
private int    errCode;///<<错误码>>///
private long    taskInstanceId;
public ZALSALIO_012_002_RetPickUpTaskPrize(){
	   errCode=0;///<<错误码>>///
	   taskInstanceId=0;
}
public byte getMainOrder()
{
	return 12;
}
public byte getSubOrder()
{
	return 2;
}
public int getErrCode()
{
	return errCode;
}
public void setErrCode(int _errCode)
{
	  errCode=_errCode;

}
public long getTaskInstanceId()
{
	return taskInstanceId;
}
public void setTaskInstanceId(long _taskInstanceId)
{
	  taskInstanceId=_taskInstanceId;

}
//计算包体大小
public int     GetBufSize()
{
	int len=0;
	// 4 bytes for errCode plus 8 for taskInstanceId.
	len+=12;
	return len;
}
//计算包带包帽大小
public int     GetFullPackBufSize()
{
	int len=0;
	len+=14;
	return len;
}
//读协议体
public void    ReadUnzipBuf( ALProtocolBuf  _buf)
{
 	
	//错误码
	errCode=_buf.getInt();
	{
		taskInstanceId=_buf.getLong();
	}
}
//写协议体
public void    PutUnzipBuf(ALProtocolBuf _buf)
{
 	
	//错误码
	_buf.putInt(this.errCode);
	_buf.putLong(this.taskInstanceId);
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
	// A null target is ignored, so nothing is written and no error reaches the caller.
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
	// No order bytes are read here, so the array is read as a bare body such as makePackage
	// returns.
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
