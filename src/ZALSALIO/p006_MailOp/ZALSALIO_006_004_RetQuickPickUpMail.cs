/*
 * Encodes the reply to a one-step claim of mails (order 6/4) as a 2-byte count followed by one
 * 8-byte long per mail id. Sizes follow directly from the count. ReadUnzipBuf reads exactly as
 * many ids as the count says and appends them in wire order.
 */
using System;
using System.Collections.Generic;
using Common;
using PelneVia;
using LitJson;

namespace ZALSALIO.p006_MailOp
{
	// 返回一键领取某个邮件的结果
	public class ZALSALIO_006_004_RetQuickPickUpMail : _IALProtocolStructure
	{
		private List<long> mailIds;
		
		public ZALSALIO_006_004_RetQuickPickUpMail()
		{
			mailIds = new List<long>();
		}
		
		public byte getMainOrder() { return 6; }
		public byte getSubOrder() { return 4; }
		public List<long> getMailIds() { return mailIds; }
		
		public void addMailIds(long _mailIds)
		{ mailIds.Add(_mailIds); }
		
		// 获得整个buf的大小
		public int GetBufSize()
		{
			int iRet = 0;
			// Example: 3 ids give 2 + 3*8 = 26 body bytes, or 28 with the order bytes.
			iRet += 2 + mailIds.Count * 8;
			return iRet;
		}
		
		// 获得整个Buf(包括头Order)的大小
		public int GetFullPackBufSize()
		{
			int iRet = 2;
			iRet += 2 + mailIds.Count * 8;
			return iRet;
		}
		
		// 从结构化数据中读出
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// Ids are appended to the existing list, so a reused instance keeps earlier ids. A
			// zero or negative count reads nothing further.
			short mailIds_size = _buf.getShort();
			for(int i_mailIds=0; i_mailIds < mailIds_size; i_mailIds++)
			{
				long tmp_mailIds = 0;
				tmp_mailIds = _buf.getLong();
				mailIds.Add(tmp_mailIds);
			}            
		}
		
		// 将结构化数据写入Buffer
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// The count is cast to short for the 2-byte prefix, so more than short.MaxValue ids do
			// not fit.
			_buf.putShort((short)mailIds.Count);     
			for(int i_mailIds=0; i_mailIds < mailIds.Count; i_mailIds++) 
			{
				_buf.putLong(mailIds[i_mailIds]);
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
