/*
 * Sends a list of FB info records under the order bytes from getMainOrder and getSubOrder. The
 * body is a 16-bit count followed by each record, and each record is framed by an int holding its
 * own size so the reader can step over it. Records accumulate through addFbInfos or through
 * ReadUnzipBuf. makeFullPackage prefixes the two order bytes, while makePackage and readPackage
 * deal with the body only.
 */
using System.Collections.Generic;

namespace ZALSALIO.p023_SocialOp
{
    
    public class ZALSALIO_023_001_RetFBInfoByUidList:PelneVia._IALProtocolStructure
    {
        public byte getMainOrder()
        {
            return 0X17;
        }
        public byte getSubOrder()
        {
            return 0X01;
        }

/// <summary>
/// getFbInfos returns this same list, so a caller's changes to it change what is later written.
/// </summary>
private System.Collections.Generic.List<Common.ZALSALIO_FBInfo> fbInfos;
public ZALSALIO_023_001_RetFBInfoByUidList() {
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
		// Each entry counts as a fixed 20 bytes, not as its own GetBufSize(). For example, 3
		// entries give 2 + 60 = 62.
		retSize += (fbInfos.Count* 20);
    return retSize;
	}
	
	///完整包大小
	public int  GetFullPackBufSize() {
	int retSize = 0;
		retSize += 2;
		// The two order bytes are added, so 3 entries give 64.
		retSize += 2;
		retSize += (fbInfos.Count* 20);
		
		return retSize;
	}
	
    ///UnzipBuf代表是不忽略第一个Byte 消息码之后的包结构~ Zip直接返回字符串过
    public void  ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		// A count of zero, or a negative short, leaves the loop unrun and adds nothing.
		short fbInfos_length = _buf.getShort();
		for (int i = 0; i < fbInfos_length; i++)
		{
			Common.ZALSALIO_FBInfo val_fbInfos = new Common.ZALSALIO_FBInfo();
			int bufSize_fbInfos = _buf.getInt();
			// The record's start is measured after its int size prefix.
			int bufSize_fbInfos_beginpos = _buf.getCurPos();
			val_fbInfos.ReadUnzipBuf(_buf);
			// The cursor jumps to the record's start + declared size, so each following entry is
			// read from its own prefix.
			_buf.setPosition(bufSize_fbInfos_beginpos + bufSize_fbInfos);
			// Entries are appended and the list is not cleared first, so reading into a filled
			// instance keeps the older entries ahead of the new ones.
			fbInfos.Add(val_fbInfos);
		}
	}
	
	public void  PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		// The count is narrowed to a short, the same width ReadUnzipBuf reads it back with.
		_buf.putShort((short)fbInfos.Count);
		for (int i = 0; i < fbInfos.Count; i++)
		{
			// Each record is preceded by its own size so the reader can skip to the next one.
			_buf.putInt(fbInfos[i].GetBufSize());
			fbInfos[i].PutUnzipBuf(_buf);
		}
	}
	
	public byte[] makeFullPackage() {
	int retSize = GetBufSize()+ 2;
	PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(retSize);
	buf.put((byte)0x17);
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
	_recBuf.put((byte)0x17);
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
