/*
 * Carries one nested buff info record as the body of a message identified by the getMainOrder and
 * getSubOrder bytes. PutUnzipBuf writes the record's own reported size as an int and then the
 * record. ReadUnzipBuf reads that int and uses it to set the cursor past the record, however many
 * bytes the record's reader consumed. makeFullPackage prefixes the two order bytes and makePackage
 * does not, and readPackage expects body bytes without them.
 */
namespace ZALSALIO.p022_BuffOp
{
    public class ZALSALIO_022_052_OnBuffUpdated:PelneVia._IALProtocolStructure
    {
        public byte getMainOrder()
        {
            return 0X16;
        }
        public byte getSubOrder()
        {
            return 0X34;
        }

private Common.ZALSALIO_BuffInfo buffInfo;
public ZALSALIO_022_052_OnBuffUpdated() {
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
		// This is a fixed 32 that is not taken from buffInfo.GetBufSize(). The make methods
		// allocate their buffers from it.
		retSize += 32;
    return retSize;
	}
	
	///完整包大小
	public int  GetFullPackBufSize() {
	int retSize = 0;
		// 34 is the fixed 32-byte body plus the two order bytes.
		retSize += 34;
		
		return retSize;
	}
	
    ///UnzipBuf代表是不忽略第一个Byte 消息码之后的包结构~ Zip直接返回字符串过
    public void  ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		int bufSize_buffInfo = _buf.getInt();
		// This is the position just after the 4-byte length prefix, where the record begins.
		int bufSize_buffInfo_beginpos = _buf.getCurPos();
		buffInfo.ReadUnzipBuf(_buf);
		// The cursor is forced to start + declared length, so the next field is read from the
		// right place even if the record's reader read less. For example, a prefix of 28 with the
		// start at 6 leaves the cursor at 34.
		_buf.setPosition(bufSize_buffInfo_beginpos + bufSize_buffInfo);
	}
	
	public void  PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		// The prefix is the size the record reports, which ReadUnzipBuf later uses to skip past
		// it.
		_buf.putInt(buffInfo.GetBufSize());
		buffInfo.PutUnzipBuf(_buf);
	}
	
	public byte[] makeFullPackage() {
	int retSize = GetBufSize()+ 2;
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	buf.put((byte)0x16);
	buf.put((byte)0x34);
	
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
	_recBuf.put((byte)0x34);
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
