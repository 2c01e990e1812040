/*
 * Carries a single task instance id as an 8-byte long body, with order bytes 12 and 14 in front
 * when built as a full package.
 */
using System;
using PelneVia;
using Common;

namespace  ZALSALIO.p012_TaskOp
{
public class  ZALSALIO_012_014_OnTaskRemoved : _IALProtocolStructure
{
private long    instanceId;
public ZALSALIO_012_014_OnTaskRemoved(){
	   instanceId=0;
}
public byte getMainOrder()
{
	return 12;
}
public byte getSubOrder()
{
	return 14;
}
public long getInstanceId()
{
	return instanceId;
}
public void setInstanceId(long _instanceId)
{
	  instanceId=_instanceId;

}
//计算包体大小
public int     GetBufSize()
{
	int len=0;
	// The body is one long, instanceId.
	len+=8;
	return len;
}
//计算包带包帽大小
public int     GetFullPackBufSize()
{
	int len=0;
	// The 8-byte body plus the two order bytes.
	len+=10;
	return len;
}
//读协议体
public void    ReadUnzipBuf( ALProtocolBuf  _buf)
{
 	
	{
		instanceId=_buf.getLong();
	}
}
//写协议体
public void    PutUnzipBuf(ALProtocolBuf _buf)
{
 	
	_buf.putLong(this.instanceId);
}
//创建整个包
public Byte[] makeFullPackage()
{
	// The result is 10 bytes: main order, sub order, then the long.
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
	// The order bytes are not read here, so the array is taken as the bare 8-byte body.
	ALProtocolBuf buf= new ALProtocolBuf( _buf);
	ReadUnzipBuf(buf);
}

//解析协议体
public void readPackage(ALProtocolBuf _buf)
{
	// Reads the long from the given buffer, with no header handling.
	ReadUnzipBuf(_buf);
}
}//class
}
