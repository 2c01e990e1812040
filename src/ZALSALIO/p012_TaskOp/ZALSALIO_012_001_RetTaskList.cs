/*
 * Holds a seconds-until-refresh value and a list of task records, and converts them to and from
 * bytes: an 8-byte long, a 2-byte count, then for each record a 4-byte length followed by that
 * record's own bytes. The builders either allocate a buffer sized from GetBufSize or write into a
 * buffer the caller supplies. A full package puts the order bytes 12 and 1 in front of the body.
 */
using System;
using System.Collections.Generic;
using PelneVia;
using Common;

namespace  ZALSALIO.p012_TaskOp
{
public class  ZALSALIO_012_001_RetTaskList : _IALProtocolStructure
{
private long    reaminSec;///<<距离刷新还剩下的时间（秒单位）>>///
private List<ZALSALIO_TaskInfo>    taskInfos;
public ZALSALIO_012_001_RetTaskList(){
	   reaminSec=0;///<<距离刷新还剩下的时间（秒单位）>>///
	   taskInfos=new List<ZALSALIO_TaskInfo>();
}
public byte getMainOrder()
{
	return 12;
}
public byte getSubOrder()
{
	return 1;
}
public long getReaminSec()
{
	return reaminSec;
}
public void setReaminSec(long _reaminSec)
{
	  reaminSec=_reaminSec;

}
public List<ZALSALIO_TaskInfo> getTaskInfos()
{
	return taskInfos;
}
public void addTaskInfos(ZALSALIO_TaskInfo _taskInfos)
{
	taskInfos.Add(_taskInfos);
}
//计算包体大小
public int     GetBufSize()
{
	int len=0;
	len+=8;
	len+=2;
	// Each record is counted as a fixed 36 bytes rather than by asking the record for its size;
	// with 3 records the body is 8 + 2 + 108 = 118 bytes.
	len+=taskInfos.Count*36;
	return len;
}
//计算包带包帽大小
public int     GetFullPackBufSize()
{
	int len=0;
	len+=10;
	len+=2;
	// This is the body size plus the two order bytes, so 3 records give 120.
	len+=taskInfos.Count*36;
	return len;
}
//读协议体
public void    ReadUnzipBuf( ALProtocolBuf  _buf)
{
 	
	//距离刷新还剩下的时间（秒单位）
	reaminSec=_buf.getLong();
	{
		short taskInfosSize=_buf.getShort();
		// Records are appended to the list the object already holds, so earlier entries are kept;
		// a count of zero or less adds nothing.
		for(int i1=0;i1<taskInfosSize;++i1)
		{
			ZALSALIO_TaskInfo temp_taskInfos=new ZALSALIO_TaskInfo();
			int temp_taskInfosLen=_buf.getInt();
			int temp_taskInfosPos=_buf.getCurPos();
			temp_taskInfos.ReadUnzipBuf(_buf);
			//解析剩余部分字节，防止版本升级加入新的字段时，老设备无法读协议的问题
			_buf.setPosition(temp_taskInfosPos+temp_taskInfosLen);
			taskInfos.Add(temp_taskInfos);
		}
	}
}
//写协议体
public void    PutUnzipBuf(ALProtocolBuf _buf)
{
 	
	//距离刷新还剩下的时间（秒单位）
	_buf.putLong(this.reaminSec);
	_buf.putShort((short)taskInfos.Count);
	for(int i1 = 0; i1 < taskInfos.Count; ++i1) {
		ZALSALIO_TaskInfo temp_taskInfos =taskInfos[i1];
		_buf.putInt(temp_taskInfos.GetBufSize());
		temp_taskInfos.PutUnzipBuf(_buf);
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
