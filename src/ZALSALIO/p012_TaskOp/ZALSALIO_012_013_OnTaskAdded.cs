/*
 * Carries one task record, written as a 4-byte length taken from the record's GetBufSize followed
 * by the record's own bytes, with order bytes 12 and 13 in front. On read, the stored length
 * decides where the buffer position ends, not the number of bytes the record actually consumed.
 */
using System;
using PelneVia;
using Common;

namespace  ZALSALIO.p012_TaskOp
{
public class  ZALSALIO_012_013_OnTaskAdded : _IALProtocolStructure
{
private ZALSALIO_TaskInfo    taskInfo;
public ZALSALIO_012_013_OnTaskAdded(){
	   taskInfo=new ZALSALIO_TaskInfo();
}
public byte getMainOrder()
{
	return 12;
}
public byte getSubOrder()
{
	return 13;
}
public ZALSALIO_TaskInfo getTaskInfo()
{
	return taskInfo;
}
public void setTaskInfo(ZALSALIO_TaskInfo _taskInfo)
{
	  taskInfo=_taskInfo;

}
//计算包体大小
public int     GetBufSize()
{
	int len=0;
	// This is a fixed 36-byte figure, not a value taken from taskInfo.GetBufSize.
	len+=36;
	return len;
}
//计算包带包帽大小
public int     GetFullPackBufSize()
{
	int len=0;
	len+=38;
	return len;
}
//读协议体
public void    ReadUnzipBuf( ALProtocolBuf  _buf)
{
 	
	{
		int temp_taskInfoLen=_buf.getInt();
		// Marks the start of the record bytes; together with the length, it places the position
		// just after the record.
		int temp_taskInfoPos=_buf.getCurPos();
		// Fills the record created in the constructor or supplied through setTaskInfo, rather than
		// a new one.
		taskInfo.ReadUnzipBuf(_buf);
		//解析剩余部分字节，防止版本升级加入新的字段时，老设备无法读协议的问题
		_buf.setPosition(temp_taskInfoPos+temp_taskInfoLen);
	}
}
//写协议体
public void    PutUnzipBuf(ALProtocolBuf _buf)
{
 	
	// A reader adds the length written here to its start position to skip to the end of the
	// record.
	_buf.putInt(taskInfo.GetBufSize());
	taskInfo.PutUnzipBuf(_buf);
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
