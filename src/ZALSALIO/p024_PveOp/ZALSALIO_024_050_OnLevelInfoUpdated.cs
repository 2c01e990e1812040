/*
 * Sends one nested PVE level info record under the order bytes from getMainOrder and getSubOrder.
 * PutUnzipBuf writes the record's reported size as an int and then the record. ReadUnzipBuf reads
 * that size and uses it to move the cursor past the record after the nested read. makeFullPackage
 * adds the two order bytes, and makePackage and readPackage use the body alone.
 */
namespace ZALSALIO.p024_PveOp
{
    public class ZALSALIO_024_050_OnLevelInfoUpdated:PelneVia._IALProtocolStructure
    {
        public byte getMainOrder()
        {
            return 0X18;
        }
        public byte getSubOrder()
        {
            return 0X32;
        }

/// <summary>
/// The constructor supplies an empty record, so reading works without a prior setLevelInfo.
/// </summary>
private Common.ZALSALIO_PveLevelInfo levelInfo;
public ZALSALIO_024_050_OnLevelInfoUpdated() {
levelInfo = new Common.ZALSALIO_PveLevelInfo();
}
public Common.ZALSALIO_PveLevelInfo  getLevelInfo() {
return levelInfo;
}
public void  setLevelInfo(Common.ZALSALIO_PveLevelInfo _levelInfo) {
levelInfo =  _levelInfo;
}
	///包投放消耗
    public int  GetBufSize() {
	int retSize = 0;
		// This is a fixed 21, not computed from levelInfo.GetBufSize(). The make methods allocate
		// from it.
		retSize += 21;
    return retSize;
	}
	
	///完整包大小
	public int  GetFullPackBufSize() {
	int retSize = 0;
		// 23 is the fixed 21-byte body plus the two order bytes.
		retSize += 23;
		
		return retSize;
	}
	
    ///UnzipBuf代表是不忽略第一个Byte 消息码之后的包结构~ Zip直接返回字符串过
    public void  ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		int bufSize_levelInfo = _buf.getInt();
		// This is the record's start, just after its 4-byte size prefix.
		int bufSize_levelInfo_beginpos = _buf.getCurPos();
		levelInfo.ReadUnzipBuf(_buf);
		// The cursor jumps to start + declared size, so it ends after the record even if the
		// record's reader consumed fewer bytes. For example, a prefix of 17 with the start at 4
		// leaves the cursor at 21.
		_buf.setPosition(bufSize_levelInfo_beginpos + bufSize_levelInfo);
	}
	
	public void  PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		// The prefix is the size the record reports, which the reader relies on to skip it.
		_buf.putInt(levelInfo.GetBufSize());
		levelInfo.PutUnzipBuf(_buf);
	}
	
	public byte[] makeFullPackage() {
	int retSize = GetBufSize()+ 2;
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	buf.put((byte)0x18);
	buf.put((byte)0x32);
	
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
	_recBuf.put((byte)0x32);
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
