/*
 * Carries a pushed notice of a newly added mail (order 6/20) as one mail brief behind a 4-byte
 * length prefix. The size methods ask the brief for its GetBufSize(), so the allocation follows
 * whatever the brief encodes. ReadUnzipBuf reads the prefix, decodes the brief and then jumps to
 * the end of the declared block.
 */
using Common;
using PelneVia;
using LitJson;

namespace ZALSALIO.p006_MailOp
{
	// 更新新邮件
	public class ZALSALIO_006_020_OnAddMail : _IALProtocolStructure
	{
		private Common.ZALSALIO_MailBrief mailInfo;
		
		public ZALSALIO_006_020_OnAddMail()
		{
			mailInfo = new Common.ZALSALIO_MailBrief();
		}
		
		public byte getMainOrder() { return 6; }
		public byte getSubOrder() { return 20; }
		public Common.ZALSALIO_MailBrief getMailInfo() { return mailInfo; }
		public void setMailInfo(Common.ZALSALIO_MailBrief _mailInfo) { mailInfo = _mailInfo; }
		
		// 获得整个buf的大小
		public int GetBufSize()
		{
			int iRet = 0;
			// Example: a 30-byte brief gives 4 + 30 = 34 body bytes, and 36 for the full package.
			iRet += 4 + mailInfo.GetBufSize();
			return iRet;
		}
		
		// 获得整个Buf(包括头Order)的大小
		public int GetFullPackBufSize()
		{
			int iRet = 2;
			iRet += 4 + mailInfo.GetBufSize();
			return iRet;
		}
		
		// 从结构化数据中读出
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			int subBufSize = _buf.getInt(); int curPos = _buf.getCurPos();
			mailInfo.ReadUnzipBuf(_buf);
			_buf.setPosition(curPos + subBufSize);
		}
		
		// 将结构化数据写入Buffer
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// The prefix must be written before the brief, because the reader takes the length
			// first to know where the block ends.
			_buf.putInt(mailInfo.GetBufSize());
			mailInfo.PutUnzipBuf(_buf);     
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
