/*
 * Carries the 0x1/0xb reply, a list of ZALSALIO_001_011_RetQualifyingOpenStateItem entries. On the
 * wire the list is a 16-bit count, and each entry follows behind a 4-byte length prefix taken from
 * the entry's GetBufSize. The reader uses that prefix to seek past each entry. GetBufSize counts
 * every entry at a fixed 13 bytes, so that figure has to equal the prefix plus the entry body that
 * PutUnzipBuf writes.
 */
using System.Collections.Generic;
using System;
using PelneVia;


namespace ZALSALIO.p001_NormalOp
{
	public class ZALSALIO_001_011_RetQualifyingOpenState:_IALProtocolStructure
	{
		
		//参与季前赛信息

		private List<ZALSALIO_001_011_RetQualifyingOpenStateItem> QuilInfo;
		
		public ZALSALIO_001_011_RetQualifyingOpenState()
		{
			QuilInfo = new List<ZALSALIO_001_011_RetQualifyingOpenStateItem>();
		}
		
		public byte getMainOrder()
		{
			return 0x1;
		}
		
		public byte getSubOrder()
		{
			return 0xb;
		}
		
		/// <summary>
		/// Returns the live list, so entries added by the caller are the ones serialized.
		/// </summary>
		public List<ZALSALIO_001_011_RetQualifyingOpenStateItem> getQuilInfo()
		{
			return QuilInfo;
		}
		
		public void addQuilInfo(ZALSALIO_001_011_RetQualifyingOpenStateItem _QuilInfo)
		{
			QuilInfo.Add(_QuilInfo);
		}
		
		
		/// <summary>
		/// 2 bytes for the count plus 13 per entry. Example: 3 entries give 2 + 39 = 41, so
		/// makeFullPackage allocates 43.
		/// </summary>
		public int GetBufSize()
		{
			//获取数据的大小

			int bufSize = 0;
			bufSize=bufSize+2+(QuilInfo.Count*13);
			return bufSize;
		}
		
		/// <summary>
		/// Starts at 2 for the order bytes, then adds the same 2 + 13 × Count as GetBufSize.
		/// </summary>
		public int GetFullPackBufSize()
		{
			//获取数据的大小

			int bufSize = 2;
			bufSize=bufSize+2+(QuilInfo.Count*13);
			return bufSize;
		}
		
		/// <summary>
		/// Entries are appended, so reading twice into one object keeps the earlier entries. A zero
		/// or negative count reads nothing.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			short QuilInfoSize = _buf.getShort();
			for(int i = 0; i < QuilInfoSize; i++)
			{
				ZALSALIO_001_011_RetQualifyingOpenStateItem QuilInfoMsg = new ZALSALIO_001_011_RetQualifyingOpenStateItem();
				int QuilInfoMsgLen=_buf.getInt();
				// Seeking to the saved position plus the prefix length places the cursor at the
				// next entry, whatever the entry's own reader consumed.
				int QuilInfoMsgPos = _buf.getCurPos();
				QuilInfoMsg.ReadUnzipBuf(_buf);
				_buf.setPosition(QuilInfoMsgPos+QuilInfoMsgLen);
				QuilInfo.Add(QuilInfoMsg);
			}
		}
		
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// The count is cast to a 16-bit short to match getShort on the read side.
			_buf.putShort((short)(QuilInfo.Count));
			for(int i = 0; i < QuilInfo.Count; i++)
			{
				_buf.putInt(QuilInfo[i].GetBufSize());
				QuilInfo[i].PutUnzipBuf(_buf);
			}
		}
		
		
		/// <summary>
		/// 制作全包
		/// </summary>
		/// <returns>The full package.</returns>
		public byte[] makeFullPackage()
		{
			int length = GetBufSize()+2;//2 协议包 MAIN SUB
			ALProtocolBuf _buf = ALProtocolBuf.allocate(length);
			_buf.put(this.getMainOrder());
			_buf.put(this.getSubOrder());
			this.PutUnzipBuf(_buf);
			return _buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
			{
				return;
			}
			_recBuf.put(this.getMainOrder());
			_recBuf.put(this.getSubOrder());
			this.PutUnzipBuf(_recBuf);
		}
		
		/// <summary>
		/// 序列化
		/// </summary>
		/// <returns>The package.</returns>
		public byte[] makePackage()
		{
			int length = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate(length);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_buf">_buf.</param>
		public void readPackage(byte[] _buf)
		{
			// The bytes must start at the count, without the two order bytes that makeFullPackage
			// writes.
			ALProtocolBuf ubuf=new ALProtocolBuf(_buf);
			this.ReadUnzipBuf(ubuf);
		}
		
		public void readPackage(ALProtocolBuf _buf)
		{
			this.ReadUnzipBuf(_buf);
		}
	}
}
