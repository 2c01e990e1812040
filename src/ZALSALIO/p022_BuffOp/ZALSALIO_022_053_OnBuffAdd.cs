/*
 * Sends one nested buff info record under the order bytes from getMainOrder and getSubOrder. The
 * record is framed by a 4-byte length prefix taken from its GetBufSize, and on reading that prefix
 * moves the cursor to the record's end. makeFullPackage writes the two order bytes before the
 * body, makePackage writes only the body, and readPackage parses only the body.
 */
namespace ZALSALIO.p022_BuffOp
{
    public class ZALSALIO_022_053_OnBuffAdd:PelneVia._IALProtocolStructure
    {
        public byte getMainOrder()
        {
            return 0X16;
        }
        public byte getSubOrder()
        {
            return 0X35;
        }

private Common.ZALSALIO_BuffInfo buffInfo;
public ZALSALIO_022_053_OnBuffAdd() {
buffInfo = new Common.ZALSALIO_BuffInfo();
}
public Common.ZALSALIO_BuffInfo  getBuffInfo() {
return buffInfo;
}
public void  setBuffInfo(Common.ZALSALIO_BuffInfo _buffInfo) {
buffInfo =  _buffInfo;
}
	public int  GetBufSize() {
	int retSize = 0;
		// This is a fixed 32, independent of what buffInfo reports. The allocation in both
		// byte-array make methods uses it.
		retSize += 32;
    return retSize;
	}
	
	///完整包大小
	public int  GetFullPackBufSize() {
	int retSize = 0;
		// The two order bytes are added to the 32-byte body.
		retSize += 34;
		
		return retSize;
	}
	
    ///UnzipBuf代表是不忽略第一个Byte 消息码之后的包结构~ Zip直接返回字符串过
    public void  ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		int bufSize_buffInfo = _buf.getInt();
		// The start of the record is recorded so the skip below can be measured from it.
		int bufSize_buffInfo_beginpos = _buf.getCurPos();
		buffInfo.ReadUnzipBuf(_buf);
		// Setting the position to start + prefix keeps the read aligned even when the record's
		// reader consumes a different number of bytes.
		_buf.setPosition(bufSize_buffInfo_beginpos + bufSize_buffInfo);
	}
	
	public void  PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		// The size written here is what the reader uses to find the record's end.
		_buf.putInt(buffInfo.GetBufSize());
		buffInfo.PutUnzipBuf(_buf);
	}
	
	public byte[] makeFullPackage() {
	int retSize = GetBufSize()+ 2;
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	buf.put((byte)0x16);
	// This value must match getSubOrder, which is not consulted here.
	buf.put((byte)0x35);
	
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
	_recBuf.put((byte)0x35);
	PutUnzipBuf( _recBuf);
	}
	
	public byte[] makePackage() {
	int retSize = GetBufSize();
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	 PutUnzipBuf( buf);
	return  buf.getBuf();
	}
	
	public void  readPackage(byte[] _buf) {
	PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
 ReadUnzipBuf( buf);
	}
	
	public void  readPackage(PelneVia.ALProtocolBuf _buf) {
 ReadUnzipBuf( _buf);
	}
	}
	
}
