/*
 * Carries a list of long task references as a 2-byte count followed by one 8-byte long per entry,
 * with order bytes 12 and 12 in front in a full package. Reading appends to the list the object
 * already holds. getTaskRefs returns that same list, so changes made through it show up in the
 * next write.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using Common;

namespace  ZALSALIO.p012_TaskOp
{
public class  ZALSALIO_012_012_OnRefreshAddNewTasks : _IALProtocolStructure
{
private List<long>    taskRefs;
public ZALSALIO_012_012_OnRefreshAddNewTasks(){
	   taskRefs=new List<long>();
}
public byte getMainOrder()
{
	return 12;
}
public byte getSubOrder()
{
	return 12;
}
public List<long> getTaskRefs()
{
	return taskRefs;
}
public void addTaskRefs(long _taskRefs)
{
	taskRefs.Add(_taskRefs);
}
//计算包体大小
public int     GetBufSize()
{
	int len=0;
	len+=2;
	// Five refs give 2 + 40 = 42 bytes.
	len+=taskRefs.Count*8;
	return len;
}
//计算包带包帽大小
public int     GetFullPackBufSize()
{
	int len=0;
	len+=2;
	len+=2;
	// The count and the entries plus the two order bytes, so five refs give 44.
	len+=taskRefs.Count*8;
	return len;
}
//读协议体
public void    ReadUnzipBuf( ALProtocolBuf  _buf)
{
 	
	{
		short taskRefsSize=_buf.getShort();
		// A count of zero or below leaves the list unchanged.
		for(int i1=0;i1<taskRefsSize;++i1)
		{
			long temp_taskRefs=0;
			temp_taskRefs=_buf.getLong();
			taskRefs.Add(temp_taskRefs);
		}
	}
}
//写协议体
public void    PutUnzipBuf(ALProtocolBuf _buf)
{
 	
	// The count is written as a 16-bit short, and the reader loops over that same short.
	_buf.putShort((short)taskRefs.Count);
	for(int i1 = 0; i1 < taskRefs.Count; ++i1) {
		long temp_taskRefs =taskRefs[i1];
		_buf.putLong(temp_taskRefs);
	}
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
