/*
 * Wraps one 64-bit buffer id as the body of a message whose two order bytes are the values
 * getMainOrder and getSubOrder return. The make methods serialize through PutUnzipBuf, and
 * makeFullPackage puts the two order bytes in front of the body. The read methods deserialize
 * through ReadUnzipBuf and expect the body alone, without those two bytes.
 */
namespace ZALSALIO.p022_BuffOp
{
    public class ZALSALIO_022_051_OnBuffRemoved:PelneVia._IALProtocolStructure
    {
        public byte getMainOrder()
        {
            return 0X16;
        }
        public byte getSubOrder()
        {
            return 0X33;
        }

private long bufId;
public ZALSALIO_022_051_OnBuffRemoved() {
bufId = 0L;
}
public long  getBufId() {
return bufId;
}
public void  setBufId(long _bufId) {
bufId =  _bufId;
}
	
    ///包投放消耗
    public int  GetBufSize() {
	int retSize = 0;
		// The body is only the 8-byte long that PutUnzipBuf writes.
		retSize += 8;
    return retSize;
	}
	
	///完整包大小
	public int  GetFullPackBufSize() {
	int retSize = 0;
		// 10 is the 8-byte body plus the two order bytes.
		retSize += 10;
		
		return retSize;
	}
	
    ///UnzipBuf代表是不忽略第一个Byte 消息码之后的包结构~ Zip直接返回字符串过
    public void  ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		bufId = _buf.getLong();
	}
	
	public void  PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		_buf.putLong( bufId);
	}
	
	public byte[] makeFullPackage() {
	int retSize = GetBufSize()+ 2;
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	// These literals must stay equal to getMainOrder and getSubOrder, because they are written
	// directly rather than through those methods.
	buf.put((byte)0x16);
	buf.put((byte)0x33);
	
	 PutUnzipBuf( buf);
	return  buf.getBuf();
	}
	
	public void  makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
	if (_recBuf == null)
	{
	// A null buffer is ignored and nothing is written.
	return;
	}
	_recBuf.put((byte)0x16);
	_recBuf.put((byte)0x33);
	PutUnzipBuf( _recBuf);
	}
	
	public byte[] makePackage() {
	int retSize = GetBufSize();
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	 PutUnzipBuf( buf);
	return  buf.getBuf();
	}
	
	public void  readPackage(byte[] _buf) {
	// The array must start at the body, as makePackage produces it; a makeFullPackage result would
	// misread its two order bytes as part of the long.
	PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
 ReadUnzipBuf( buf);
	}
	
	public void  readPackage(PelneVia.ALProtocolBuf _buf) {
 ReadUnzipBuf( _buf);
	}
	}
	
}
