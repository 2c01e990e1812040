/*
 * Carries an error code and a seconds-until-refresh value as a 12-byte body, an int followed by a
 * long, with order bytes 12 and 7 in front. The long is written and read whatever the error code
 * is, so the body size never changes.
 */
using System;
using PelneVia;
using Common;

namespace  ZALSALIO.p012_TaskOp
{
public class  ZALSALIO_012_007_RetRefreshTask : _IALProtocolStructure
{
private int    errCode;///<<错误码>>///
private long    reaminSec;///<<距刷新还剩下的时间（秒单位，客户端只做显示用）>> 如果errorCode非0，这值不要管>>	///
public ZALSALIO_012_007_RetRefreshTask(){
	   errCode=0;///<<错误码>>///
	   reaminSec=0;///<<距刷新还剩下的时间（秒单位，客户端只做显示用）>> 如果errorCode非0，这值不要管>>	///
}
public byte getMainOrder()
{
	return 12;
}
public byte getSubOrder()
{
	return 7;
}
public int getErrCode()
{
	return errCode;
}
public void setErrCode(int _errCode)
{
	  errCode=_errCode;

}
public long getReaminSec()
{
	return reaminSec;
}
public void setReaminSec(long _reaminSec)
{
	  reaminSec=_reaminSec;

}
//计算包体大小
public int     GetBufSize()
{
	int len=0;
	// 4 bytes of errCode plus 8 bytes of reaminSec.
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
	//距刷新还剩下的时间（秒单位，客户端只做显示用）>> 如果errorCode非0，这值不要管
	{
		// The long is read even when errCode is non-zero, because the writer always puts it there.
		reaminSec=_buf.getLong();
	}
}
//写协议体
public void    PutUnzipBuf(ALProtocolBuf _buf)
{
 	
	//错误码
	_buf.putInt(this.errCode);
	//距刷新还剩下的时间（秒单位，客户端只做显示用）>> 如果errorCode非0，这值不要管
	_buf.putLong(this.reaminSec);
}
//创建整个包
public Byte[] makeFullPackage()
{
	int len = GetBufSize() + 2;
	// The 12-byte body plus the main and sub order bytes makes 14 bytes.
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
