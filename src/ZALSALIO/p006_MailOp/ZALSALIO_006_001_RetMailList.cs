/*
 * Serializes a mail list reply (order 6/1) as a 2-byte count followed by one length-prefixed brief
 * per mail. Each brief is written as its GetBufSize() in 4 bytes and then its body. The reader
 * uses that length to move to the next entry, so entries stay aligned even if a brief reads fewer
 * bytes than were written. The size methods walk the list to total those prefixes and bodies for
 * the allocation.
 */
using System;
using System.Collections.Generic;
using Common;
using PelneVia;
using LitJson;

namespace ZALSALIO.p006_MailOp
{
	// 返回邮件列表
	public class ZALSALIO_006_001_RetMailList : _IALProtocolStructure
	{
		private List<Common.ZALSALIO_MailBrief> mailList;
		
		public ZALSALIO_006_001_RetMailList()
		{
			mailList = new List<Common.ZALSALIO_MailBrief>();
		}
		
		public byte getMainOrder() { return 6; }
		public byte getSubOrder() { return 1; }
		public List<Common.ZALSALIO_MailBrief> getMailList() { return mailList; }
		
		public void addMailList(Common.ZALSALIO_MailBrief _mailList)
		{ mailList.Add(_mailList); }
		
		// 获得整个buf的大小
		public int GetBufSize()
		{
			int iRet = 0;
			iRet += 2;
			// Example: two briefs of 10 and 20 bytes give 2 + (4+10) + (4+20) = 40, and
			// GetFullPackBufSize gives 42.
			for(int i_mailList=0; i_mailList < mailList.Count; i_mailList++) 
				iRet += 4 + mailList[i_mailList].GetBufSize();        
			return iRet;
		}
		
		// 获得整个Buf(包括头Order)的大小
		public int GetFullPackBufSize()
		{
			int iRet = 2;
			iRet += 2;
			for(int i_mailList=0; i_mailList < mailList.Count; i_mailList++) 
				iRet += 4 + mailList[i_mailList].GetBufSize();        
			return iRet;
		}
		
		// 从结构化数据中读出
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Entries are appended to whatever mailList already holds, so decoding into a reused
			// instance keeps the old entries. A zero or negative count adds nothing.
			short mailList_size = _buf.getShort();
			for(int i_mailList=0; i_mailList < mailList_size; i_mailList++)
			{
				Common.ZALSALIO_MailBrief tmp_mailList = new Common.ZALSALIO_MailBrief();
				
				int subBufSize = _buf.getInt(); int curPos = _buf.getCurPos();
				tmp_mailList.ReadUnzipBuf(_buf);
				_buf.setPosition(curPos + subBufSize);
				
				mailList.Add(tmp_mailList);
			}            
		}
		
		// 将结构化数据写入Buffer
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// The count goes out as a 2-byte short, so a list longer than short.MaxValue does not
			// fit the prefix.
			_buf.putShort((short)mailList.Count);     
			for(int i_mailList=0; i_mailList < mailList.Count; i_mailList++) 
			{
				_buf.putInt(mailList[i_mailList].GetBufSize());
				mailList[i_mailList].PutUnzipBuf(_buf);
			}   
		}
		
		// 生成一个独立的最终传输byte[]
		public byte[] makeFullPackage()
		{
			int iBufSize = GetBufSize() + 2;
			ALProtocolBuf theBuf = ALProtocolBuf.allocate(iBufSize);
			theBuf.put(getMainOrder());
			theBuf.put(getSubOrder());
			PutUnzipBuf(theBuf);
			return theBuf.getBuf();
		}


		// 从大的Buf中生成
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if(null == _recBuf)
				return;
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		
		// 生成byte[]
		public byte[] makePackage()
		{
			int iBufSize = GetBufSize();
			ALProtocolBuf theBuf = ALProtocolBuf.allocate(iBufSize);
			PutUnzipBuf(theBuf);
			return theBuf.getBuf();
		}
		
		// 从BUf中读出协议
		public void readPackage(byte[] _buf)
		{
			ALProtocolBuf theBuf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(theBuf);
		}
		
		// 从BUf中读出协议
		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	};

}//namespace
