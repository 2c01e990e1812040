/*
 * Sends the list of chapter reward records under the order bytes from getMainOrder and
 * getSubOrder. The body is a short count followed by records, and each record is preceded by an
 * int holding the size it reports. ReadUnzipBuf uses that int to put the cursor after each record
 * before reading the next. Records come from addChapterList or ReadUnzipBuf. makeFullPackage adds
 * the two order bytes, while makePackage and both readPackage overloads handle the body only.
 */
using System.Collections.Generic;

namespace ZALSALIO.p024_PveOp
{
    
    public class ZALSALIO_024_002_RetChapterRewardTakenList:PelneVia._IALProtocolStructure
    {
        public byte getMainOrder()
        {
            return 0X18;
        }
        public byte getSubOrder()
        {
            return 0X02;
        }

/// <summary>
/// getChapterList returns this list itself, not a copy made here, so outside changes affect later
/// writes.
/// </summary>
private System.Collections.Generic.List<Common.ZALSALIO_PveChapterRewardInfo> chapterList;
public ZALSALIO_024_002_RetChapterRewardTakenList() {
chapterList = new System.Collections.Generic.List<Common.ZALSALIO_PveChapterRewardInfo>();
}
public System.Collections.Generic.List<Common.ZALSALIO_PveChapterRewardInfo>  getChapterList() {
return chapterList;
}
public void  addChapterList(Common.ZALSALIO_PveChapterRewardInfo _chapterList) {
chapterList.Add(_chapterList);
}
	///包投放消耗
    public int  GetBufSize() {
	int retSize = 0;
		retSize += 2;
		// Each chapter counts as a fixed 16 bytes, not its own GetBufSize(). For example, 4
		// chapters give 2 + 64 = 66, which is the buffer size makePackage allocates.
		retSize += (chapterList.Count* 16);
    return retSize;
	}
	
	///完整包大小
	public int  GetFullPackBufSize() {
	int retSize = 0;
		retSize += 2;
		// The two order bytes are added, so 4 chapters give 68.
		retSize += 2;
		retSize += (chapterList.Count* 16);
		
		return retSize;
	}
	
    ///UnzipBuf代表是不忽略第一个Byte 消息码之后的包结构~ Zip直接返回字符串过
    public void  ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		// A count of zero, or a negative count, reads nothing further.
		short chapterList_length = _buf.getShort();
		for (int i = 0; i < chapterList_length; i++)
		{
			Common.ZALSALIO_PveChapterRewardInfo val_chapterList = new Common.ZALSALIO_PveChapterRewardInfo();
			int bufSize_chapterList = _buf.getInt();
			// The record start is measured after the int size prefix.
			int bufSize_chapterList_beginpos = _buf.getCurPos();
			val_chapterList.ReadUnzipBuf(_buf);
			// The cursor is forced to start + declared size, which keeps the next prefix aligned
			// whatever this record's reader consumed.
			_buf.setPosition(bufSize_chapterList_beginpos + bufSize_chapterList);
			// New entries are appended after any the list already holds.
			chapterList.Add(val_chapterList);
		}
	}
	
	public void  PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		// The count is written as a short, the width the reader expects.
		_buf.putShort((short)chapterList.Count);
		for (int i = 0; i < chapterList.Count; i++)
		{
			// Each record's own size is written so the reader can jump over it.
			_buf.putInt(chapterList[i].GetBufSize());
			chapterList[i].PutUnzipBuf(_buf);
		}
	}
	
	public byte[] makeFullPackage() {
	int retSize = GetBufSize()+ 2;
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	buf.put((byte)0x18);
	buf.put((byte)0x02);
	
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
	_recBuf.put((byte)0x02);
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
