/*
 * Encodes the reply to deleting one mail (order 6/5): an int error code, then the long id of the
 * mail, 12 body bytes with no variable part. The writer and reader walk the fields in the same
 * order. The body layout is the same as the pick-up reply's, so in a full package only the sub
 * order byte distinguishes the two.
 */
using Common;
using PelneVia;
using LitJson;

namespace ZALSALIO.p006_MailOp
{
	// 返回删除一个邮件的结果
	public class ZALSALIO_006_005_RetDelMail : _IALProtocolStructure
	{
		private int errorCode;
		private long mailId;
		
		public ZALSALIO_006_005_RetDelMail()
		{
			errorCode = 0;
			mailId = 0;
		}
		
		public byte getMainOrder() { return 6; }
		public byte getSubOrder() { return 5; }
		public int getErrorCode() { return errorCode; }
		public void setErrorCode(int _errorCode) { errorCode = _errorCode; }
		public long getMailId() { return mailId; }
		public void setMailId(long _mailId) { mailId = _mailId; }
		
		// 获得整个buf的大小
		public int GetBufSize()
		{
			// 12 = 4 bytes for errorCode + 8 for mailId. GetFullPackBufSize adds the 2 order
			// bytes.
			int iRet = 12;
			return iRet;
		}
		
		// 获得整个Buf(包括头Order)的大小
		public int GetFullPackBufSize()
		{
			int iRet = 14;
			return iRet;
		}
		
		// 从结构化数据中读出
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			errorCode = _buf.getInt();
			mailId = _buf.getLong();
		}
		
		// 将结构化数据写入Buffer
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(errorCode);     
			_buf.putLong(mailId);     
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
			// Writes the two order bytes and the body at the given buffer's current position. A
			// null buffer is skipped without error.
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
