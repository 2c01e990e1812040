/*
 * Carries a task instance id and a new counter value, both longs, as a 16-byte body with order
 * bytes 12 and 15 in front. The id always comes first. Because both fields have the same type, a
 * swapped read or write would pass without error and exchange the two values.
 */
using System;
using PelneVia;
using Common;

namespace  ZALSALIO.p012_TaskOp
{
public class  ZALSALIO_012_015_OnTaskCounterChged : _IALProtocolStructure
{
private long    instanceId;///<<任务的实例id>>///
private long    newCounter;
public ZALSALIO_012_015_OnTaskCounterChged(){
	   instanceId=0;///<<任务的实例id>>///
	   newCounter=0;
}
public byte getMainOrder()
{
	return 12;
}
public byte getSubOrder()
{
	return 15;
}
public long getInstanceId()
{
	return instanceId;
}
public void setInstanceId(long _instanceId)
{
	  instanceId=_instanceId;

}
public long getNewCounter()
{
	return newCounter;
}
public void setNewCounter(long _newCounter)
{
	  newCounter=_newCounter;

}
//计算包体大小
public int     GetBufSize()
{
	int len=0;
	// Two 8-byte longs: 8 + 8 = 16.
	len+=16;
	return len;
}
//计算包带包帽大小
public int     GetFullPackBufSize()
{
	int len=0;
	// The 16-byte body plus the two order bytes.
	len+=18;
	return len;
}
//读协议体
public void    ReadUnzipBuf( ALProtocolBuf  _buf)
{
 	
	//任务的实例id
	instanceId=_buf.getLong();
	{
		newCounter=_buf.getLong();
	}
}
//写协议体
public void    PutUnzipBuf(ALProtocolBuf _buf)
{
 	
	//任务的实例id
	_buf.putLong(this.instanceId);
	// The counter goes after the id, the same order in which ReadUnzipBuf reads them.
	_buf.putLong(this.newCounter);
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
	// A null buffer returns at once, with nothing written.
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
