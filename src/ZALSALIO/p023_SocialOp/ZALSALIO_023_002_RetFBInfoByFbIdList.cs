/*
 * Sends a list of FB info records under the order bytes from getMainOrder and getSubOrder. The
 * body is a short count followed by length-prefixed records, and the reader uses each prefix to
 * move from one record to the next. The list grows through addFbInfos or ReadUnzipBuf.
 * makeFullPackage puts the two order bytes first, and makePackage and readPackage work on the body
 * alone.
 */
using System.Collections.Generic;

namespace ZALSALIO.p023_SocialOp
{
    
    public class ZALSALIO_023_002_RetFBInfoByFbIdList:PelneVia._IALProtocolStructure
    {
        public byte getMainOrder()
        {
            return 0X17;
        }
        public byte getSubOrder()
        {
            return 0X02;
        }

/// <summary>
/// getFbInfos hands out this live list, so edits made through it reach the next serialization.
/// </summary>
private System.Collections.Generic.List<Common.ZALSALIO_FBInfo> fbInfos;
public ZALSALIO_023_002_RetFBInfoByFbIdList() {
fbInfos = new System.Collections.Generic.List<Common.ZALSALIO_FBInfo>();
}
public System.Collections.Generic.List<Common.ZALSALIO_FBInfo>  getFbInfos() {
return fbInfos;
}
public void  addFbInfos(Common.ZALSALIO_FBInfo _fbInfos) {
fbInfos.Add(_fbInfos);
}
	///包投放消耗
    public int  GetBufSize() {
	int retSize = 0;
		retSize += 2;
		// A fixed 20 bytes is charged per entry, without asking the entry for its size. For
		// example, 2 entries give 2 + 40 = 42.
		retSize += (fbInfos.Count* 20);
    return retSize;
	}
	
	///完整包大小
	public int  GetFullPackBufSize() {
	int retSize = 0;
		retSize += 2;
		// The two order bytes are included, so 2 entries give 44.
		retSize += 2;
		retSize += (fbInfos.Count* 20);
		
		return retSize;
	}
	
    ///UnzipBuf代表是不忽略第一个Byte 消息码之后的包结构~ Zip直接返回字符串过
    public void  ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		// A zero or negative count adds no entries.
		short fbInfos_length = _buf.getShort();
		for (int i = 0; i < fbInfos_length; i++)
		{
			Common.ZALSALIO_FBInfo val_fbInfos = new Common.ZALSALIO_FBInfo();
			int bufSize_fbInfos = _buf.getInt();
			int bufSize_fbInfos_beginpos = _buf.getCurPos();
			val_fbInfos.ReadUnzipBuf(_buf);
			// The cursor is placed at the record's start + declared size, whatever the record's
			// reader consumed, so the next prefix is read in place.
			_buf.setPosition(bufSize_fbInfos_beginpos + bufSize_fbInfos);
			// Reads append, and earlier contents of the list are kept.
			fbInfos.Add(val_fbInfos);
		}
	}
	
	public void  PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		// The count is written as a short, matching the getShort in ReadUnzipBuf.
		_buf.putShort((short)fbInfos.Count);
		for (int i = 0; i < fbInfos.Count; i++)
		{
			// This per-record size is what ReadUnzipBuf uses to skip to the next entry.
			_buf.putInt(fbInfos[i].GetBufSize());
			fbInfos[i].PutUnzipBuf(_buf);
		}
	}
	
	public byte[] makeFullPackage() {
	int retSize = GetBufSize()+ 2;
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	buf.put((byte)0x17);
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
	_recBuf.put((byte)0x17);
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
