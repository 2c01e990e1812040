/*
 * Carries one int, a new count, as a 4-byte body, with order bytes 12 and 10 in front when built
 * as a full package.
 */
using System;
using PelneVia;
using Common;

namespace  ZALSALIO.p012_TaskOp
{
public class  ZALSALIO_012_010_OnTaskActiveFetchNumUpdated : _IALProtocolStructure
{
private int    newNum;
public ZALSALIO_012_010_OnTaskActiveFetchNumUpdated(){
	   newNum=0;
}
public byte getMainOrder()
{
	return 12;
}
public byte getSubOrder()
{
	return 10;
}
public int getNewNum()
{
	return newNum;
}
public void setNewNum(int _newNum)
{
	  newNum=_newNum;

}
//计算包体大小
public int     GetBufSize()
{
	int len=0;
	// The whole body is newNum, one 4-byte int.
	len+=4;
	return len;
}
//计算包带包帽大小
public int     GetFullPackBufSize()
{
	int len=0;
	// The body plus the main and sub order bytes.
	len+=6;
	return len;
}
//读协议体
public void    ReadUnzipBuf( ALProtocolBuf  _buf)
{
 	
	{
		newNum=_buf.getInt();
	}
}
//写协议体
public void    PutUnzipBuf(ALProtocolBuf _buf)
{
 	
	_buf.putInt(this.newNum);
}
//创建整个包
public Byte[] makeFullPackage()
{
	// The result is 6 bytes in all: 12, then 10, then the int.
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
	 // Writes 6 bytes into the caller's buffer, which matches GetFullPackBufSize.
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
