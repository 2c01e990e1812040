/*
 * Sends a list of PVE level info records under the order bytes from getMainOrder and getSubOrder.
 * PutUnzipBuf writes a short count and then, for each record, an int size followed by the record.
 * ReadUnzipBuf mirrors this and uses each size to realign the cursor after every record. The
 * byte-array make methods allocate from the fixed per-entry estimate in GetBufSize.
 * makeFullPackage adds the two order bytes, and readPackage expects the body without them.
 */
using System.Collections.Generic;

namespace ZALSALIO.p024_PveOp
{
    
    public class ZALSALIO_024_001_RetLevelList:PelneVia._IALProtocolStructure
    {
        public byte getMainOrder()
        {
            return 0X18;
        }
        public byte getSubOrder()
        {
            return 0X01;
        }

/// <summary>
/// addLevelList and ReadUnzipBuf add to this list, and getLevelList exposes it directly.
/// </summary>
private System.Collections.Generic.List<Common.ZALSALIO_PveLevelInfo> levelList;
public ZALSALIO_024_001_RetLevelList() {
levelList = new System.Collections.Generic.List<Common.ZALSALIO_PveLevelInfo>();
}
public System.Collections.Generic.List<Common.ZALSALIO_PveLevelInfo>  getLevelList() {
return levelList;
}
public void  addLevelList(Common.ZALSALIO_PveLevelInfo _levelList) {
levelList.Add(_levelList);
}
	///包投放消耗
    public int  GetBufSize() {
	int retSize = 0;
		retSize += 2;
		// Each level counts as a fixed 21 bytes, not its own GetBufSize(). For example, 2 levels
		// give 2 + 42 = 44.
		retSize += (levelList.Count* 21);
    return retSize;
	}
	
	///完整包大小
	public int  GetFullPackBufSize() {
	int retSize = 0;
		retSize += 2;
		// The two order bytes are added, so 2 levels give 46.
		retSize += 2;
		retSize += (levelList.Count* 21);
		
		return retSize;
	}
	
    ///UnzipBuf代表是不忽略第一个Byte 消息码之后的包结构~ Zip直接返回字符串过
    public void  ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		// Zero or a negative short means no iterations.
		short levelList_length = _buf.getShort();
		for (int i = 0; i < levelList_length; i++)
		{
			Common.ZALSALIO_PveLevelInfo val_levelList = new Common.ZALSALIO_PveLevelInfo();
			int bufSize_levelList = _buf.getInt();
			// The record's start is taken just after its size prefix.
			int bufSize_levelList_beginpos = _buf.getCurPos();
			val_levelList.ReadUnzipBuf(_buf);
			// Start + declared size puts the cursor on the next entry's prefix, even if this
			// record's reader read a different amount.
			_buf.setPosition(bufSize_levelList_beginpos + bufSize_levelList);
			// The list is appended to and not reset, so a second read adds more entries after the
			// existing ones.
			levelList.Add(val_levelList);
		}
	}
	
	public void  PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		// The count is narrowed to short to match the reader.
		_buf.putShort((short)levelList.Count);
		for (int i = 0; i < levelList.Count; i++)
		{
			// Each record carries its own size so the reader can step over it.
			_buf.putInt(levelList[i].GetBufSize());
			levelList[i].PutUnzipBuf(_buf);
		}
	}
	
	public byte[] makeFullPackage() {
	int retSize = GetBufSize()+ 2;
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	buf.put((byte)0x18);
	buf.put((byte)0x01);
	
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
	_recBuf.put((byte)0x01);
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
