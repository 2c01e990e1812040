/*
 * Carries the result of the activation code check from the login server. The body is the single
 * 4-byte int errCode, so a full package is 6 bytes: order 1, order 6, then the code. Reads and
 * writes go through ALProtocolBuf's int methods in the same order.
 */
using PelneVia;

namespace WCGLS2GC.p001_BasicOp
{
	/// <summary>
	/// Order 1/6: result of checking the activation code: 0 (EWCGLS2GCErrCodeType.NONE) or an error
	/// code.
	/// </summary>
	public class WCGLS2GC_001_006_RetEnterSNCode : _IALProtocolStructure
	{
		//错误码
		private int errCode;

		public WCGLS2GC_001_006_RetEnterSNCode()
		{
			// Starts at 0, the no-error value, until it is set or read.
			errCode = 0;
		}

		//主序号
		public byte getMainOrder()
		{
			return 1;
		}

		//副序号
		public byte getSubOrder()
		{
			return 6;
		}

		//错误码
		public int getErrCode()
		{
			return errCode;
		}
		public void setErrCode(int _errCode)
		{
			errCode = _errCode;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// The one int field, so the body is 4 bytes and the full package 6.
			size += 4;	//errCode
			return size;
		}

		//整包字节数(2字节序号 + 包体)
		public int GetFullPackBufSize()
		{
			return 2 + GetBufSize();
		}

		//读包体
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// The first four body bytes are the code; nothing follows them.
			errCode = _buf.getInt();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(errCode);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// Example: 4 body bytes plus 2 order bytes gives an allocation of 6.
			int size = GetBufSize() + 2;
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			buf.put(getMainOrder());
			buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//将完整协议包写入指定缓存
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			// A null buffer gets nothing written.
			if (_recBuf == null)
			{
				return;
			}
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}

		//生成包体
		public byte[] makePackage()
		{
			// The 4-byte body alone, in the form readPackage takes back.
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
