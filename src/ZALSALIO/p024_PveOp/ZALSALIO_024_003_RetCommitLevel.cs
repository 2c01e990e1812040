/*
 * Holds one int, err, as the entire body of a message identified by the getMainOrder and
 * getSubOrder bytes. makeFullPackage writes the two order bytes and then err. makePackage writes
 * err alone, and readPackage reads err from a body with no order bytes. A freshly constructed
 * instance carries err = 0.
 */
namespace ZALSALIO.p024_PveOp
{
    public class ZALSALIO_024_003_RetCommitLevel:PelneVia._IALProtocolStructure
    {
        public byte getMainOrder()
        {
            return 0X18;
        }
        public byte getSubOrder()
        {
            return 0X03;
        }

private int err;
public ZALSALIO_024_003_RetCommitLevel() {
err = 0;
}
public int  getErr() {
return err;
}
public void  setErr(int _err) {
err =  _err;
}
	
    ///包投放消耗
    public int  GetBufSize() {
	int retSize = 0;
		// The body is only the 4-byte int.
		retSize += 4;
    return retSize;
	}
	
	///完整包大小
	public int  GetFullPackBufSize() {
	int retSize = 0;
		// 6 is the 4-byte body plus the two order bytes.
		retSize += 6;
		
		return retSize;
	}
	
    ///UnzipBuf代表是不忽略第一个Byte 消息码之后的包结构~ Zip直接返回字符串过
    public void  ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		err = _buf.getInt();
	}
	
	public void  PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		_buf.putInt( err);
	}
	
	public byte[] makeFullPackage() {
	int retSize = GetBufSize()+ 2;
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	buf.put((byte)0x18);
	// This literal must match getSubOrder, because it is not read from there.
	buf.put((byte)0x03);
	
	 PutUnzipBuf( buf);
	return  buf.getBuf();
	}
	
	public void  makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
	if (_recBuf == null)
	{
	// A null buffer is ignored and nothing is written.
	return;
	}
	_recBuf.put((byte)0x18);
	_recBuf.put((byte)0x03);
	PutUnzipBuf( _recBuf);
	}
	
	public byte[] makePackage() {
	int retSize = GetBufSize();
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	 PutUnzipBuf( buf);
	return  buf.getBuf();
	}
	
	public void  readPackage(byte[] _buf) {
	// The array must start at err; a full package would read its order bytes as part of the int.
	PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
 ReadUnzipBuf( buf);
	}
	
	public void  readPackage(PelneVia.ALProtocolBuf _buf) {
 ReadUnzipBuf( _buf);
	}
	}
	
}
