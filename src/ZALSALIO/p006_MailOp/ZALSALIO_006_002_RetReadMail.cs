/*
 * Encodes the reply to reading one mail (order 6/2): an int error code followed by the mail
 * details, nested behind a 4-byte length prefix. The writer emits mailInfo.GetBufSize() as that
 * prefix, and the reader uses it to skip to the end of the details block. The error code is always
 * the first 4 body bytes.
 */
using Common;
using PelneVia;
using LitJson;

namespace ZALSALIO.p006_MailOp
{
	// 返回阅读某个邮件的信息
	public class ZALSALIO_006_002_RetReadMail : _IALProtocolStructure
	{
		private int errorCode;
		private Common.ZALSALIO_MailDetails mailInfo;
		
		public ZALSALIO_006_002_RetReadMail()
		{
			errorCode = 0;
			mailInfo = new Common.ZALSALIO_MailDetails();
		}
		
		public byte getMainOrder() { return 6; }
		public byte getSubOrder() { return 2; }
		public int getErrorCode() { return errorCode; }
		public void setErrorCode(int _errorCode) { errorCode = _errorCode; }
		public Common.ZALSALIO_MailDetails getMailInfo() { return mailInfo; }
		public void setMailInfo(Common.ZALSALIO_MailDetails _mailInfo) { mailInfo = _mailInfo; }
		
		// 获得整个buf的大小
		public int GetBufSize()
		{
			// 4 bytes for errorCode, then 4 for the length prefix plus the details size. For
			// example, 50 bytes of details give 58 here and 60 in GetFullPackBufSize.
			int iRet = 4;
			iRet += 4 + mailInfo.GetBufSize();
			return iRet;
		}
		
		// 获得整个Buf(包括头Order)的大小
		public int GetFullPackBufSize()
		{
			int iRet = 6;
			iRet += 4 + mailInfo.GetBufSize();
			return iRet;
		}
		
		// 从结构化数据中读出
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			errorCode = _buf.getInt();
			int subBufSize = _buf.getInt(); int curPos = _buf.getCurPos();
			mailInfo.ReadUnzipBuf(_buf);
			// Moves the position to just past the details block as the sender declared it, however
			// many bytes mailInfo actually consumed.
			_buf.setPosition(curPos + subBufSize);
		}
		
		// 将结构化数据写入Buffer
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(errorCode);     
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
