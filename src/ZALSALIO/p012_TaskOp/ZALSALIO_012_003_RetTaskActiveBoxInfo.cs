/*
 * Carries a remaining-time long and a fetched-count int as a fixed 12-byte body, with order bytes
 * 12 and 3 in front when built as a full package. The long is written and read before the int, and
 * because the body has no field tags both sides must keep that order.
 */
using System;
using PelneVia;
using Common;

namespace  ZALSALIO.p012_TaskOp
{
public class  ZALSALIO_012_003_RetTaskActiveBoxInfo : _IALProtocolStructure
{
private long    reaminWeekSec;///<<剩余时间>>///
private int    fetchedNum;///<<已领奖次数>>	///
public ZALSALIO_012_003_RetTaskActiveBoxInfo(){
	   reaminWeekSec=0;///<<剩余时间>>///
	   fetchedNum=0;///<<已领奖次数>>	///
}
public byte getMainOrder()
{
	return 12;
}
public byte getSubOrder()
{
	return 3;
}
public long getReaminWeekSec()
{
	return reaminWeekSec;
}
public void setReaminWeekSec(long _reaminWeekSec)
{
	  reaminWeekSec=_reaminWeekSec;

}
public int getFetchedNum()
{
	return fetchedNum;
}
public void setFetchedNum(int _fetchedNum)
{
	  fetchedNum=_fetchedNum;

}
//计算包体大小
public int     GetBufSize()
{
	int len=0;
	// 8 bytes for reaminWeekSec plus 4 for fetchedNum.
	len+=12;
	return len;
}
//计算包带包帽大小
public int     GetFullPackBufSize()
{
	int len=0;
	// The body size plus the two order bytes that makeFullPackage writes.
	len+=14;
	return len;
}
//读协议体
public void    ReadUnzipBuf( ALProtocolBuf  _buf)
{
 	
	//剩余时间
	reaminWeekSec=_buf.getLong();
	{
		fetchedNum=_buf.getInt();
	}
}
//写协议体
public void    PutUnzipBuf(ALProtocolBuf _buf)
{
 	
	//剩余时间
	_buf.putLong(this.reaminWeekSec);
	//已领奖次数
	_buf.putInt(this.fetchedNum);
}
//创建整个包
public Byte[] makeFullPackage()
{
	int len = GetBufSize() + 2;
	// The buffer is sized to match GetFullPackBufSize, so the main order byte, the sub order byte
	// and the 12-byte body fill it exactly.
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
