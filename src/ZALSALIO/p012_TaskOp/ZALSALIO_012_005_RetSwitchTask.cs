/*
 * Carries a single error code as a 4-byte body, with order bytes 12 and 5 in front when built as a
 * full package.
 */
using System;
using PelneVia;
using Common;

namespace  ZALSALIO.p012_TaskOp
{
public class  ZALSALIO_012_005_RetSwitchTask : _IALProtocolStructure
{
private int    errCode;
public ZALSALIO_012_005_RetSwitchTask(){
	   errCode=0;
}
public byte getMainOrder()
{
	return 12;
}
public byte getSubOrder()
{
	return 5;
}
public int getErrCode()
{
	return errCode;
}
public void setErrCode(int _errCode)
{
	  errCode=_errCode;

}
//计算包体大小
public int     GetBufSize()
{
	int len=0;
	// The body is one int, errCode.
	len+=4;
	return len;
}
//计算包带包帽大小
public int     GetFullPackBufSize()
{
	int len=0;
	len+=6;
	return len;
}
//读协议体
public void    ReadUnzipBuf( ALProtocolBuf  _buf)
{
 	
	{
		errCode=_buf.getInt();
	}
}
//写协议体
public void    PutUnzipBuf(ALProtocolBuf _buf)
{
 	
	_buf.putInt(this.errCode);
}
//创建整个包
public Byte[] makeFullPackage()
{
	// A 4-byte body plus 2 order bytes gives a 6-byte array: main order first, then sub order,
	// then errCode.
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
	// The two order bytes are not read here, so the array is treated as a 4-byte body such as
	// makePackage returns.
	ALProtocolBuf buf= new ALProtocolBuf( _buf);
	ReadUnzipBuf(buf);
}

//解析协议体
public void readPackage(ALProtocolBuf _buf)
{
	// Reads the int straight from the given buffer, with no header handling.
	ReadUnzipBuf(_buf);
}
}//class
}
