/*
 * Carries an int err followed by a long levelId as the message body under the getMainOrder and
 * getSubOrder bytes. PutUnzipBuf and ReadUnzipBuf must keep the same field order, int first and
 * then long. makeFullPackage puts the two order bytes in front, while makePackage and readPackage
 * deal only with the 12-byte body. Both fields start at zero.
 */
namespace ZALSALIO.p024_PveOp
{
    public class ZALSALIO_024_005_RetEnterPVELevel:PelneVia._IALProtocolStructure
    {
        public byte getMainOrder()
        {
            return 0X18;
        }
        public byte getSubOrder()
        {
            return 0X05;
        }

        private int err;
private long levelId;
public ZALSALIO_024_005_RetEnterPVELevel() {
err = 0;
levelId = 0L;
}
public int  getErr() {
return err;
}
public void  setErr(int _err) {
err =  _err;
}
public long  getLevelId() {
return levelId;
}
public void  setLevelId(long _levelId) {
levelId =  _levelId;
}
	///包投放消耗
    public int  GetBufSize() {
	int retSize = 0;
		retSize += 4;
		// 4 bytes for err plus 8 for levelId gives 12.
		retSize += 8;
    return retSize;
	}
	
	///完整包大小
	public int  GetFullPackBufSize() {
	int retSize = 0;
		// 14 is the 12-byte body plus the two order bytes.
		retSize += 14;
		
		return retSize;
	}
	
    ///UnzipBuf代表是不忽略第一个Byte 消息码之后的包结构~ Zip直接返回字符串过
    public void  ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		err = _buf.getInt();
		// levelId is read only after the 4 bytes of err, matching the write order.
		levelId = _buf.getLong();
	}
	
	public void  PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		_buf.putInt( err);
		// Writing levelId before err would shift both fields on the reading side.
		_buf.putLong( levelId);
	}
	
	public byte[] makeFullPackage() {
	int retSize = GetBufSize()+ 2;
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	buf.put((byte)0x18);
	buf.put((byte)0x05);
	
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
	_recBuf.put((byte)0x05);
	PutUnzipBuf( _recBuf);
	}
	
	public byte[] makePackage() {
	int retSize = GetBufSize();
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	 PutUnzipBuf( buf);
	return  buf.getBuf();
	}
	
	public void  readPackage(byte[] _buf) {
	// The array must begin at err, with no order bytes in front.
	PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
 ReadUnzipBuf( buf);
	}
	
	public void  readPackage(PelneVia.ALProtocolBuf _buf) {
 ReadUnzipBuf( _buf);
	}
	}
	
}
