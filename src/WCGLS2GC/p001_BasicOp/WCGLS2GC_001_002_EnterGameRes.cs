/*
 * Holds the login server's answer to entering the game and turns it to and from bytes. The body is
 * res as one byte, the gate server ip as a string, the port as a 4-byte int and the check code as
 * a string. ReadUnzipBuf and PutUnzipBuf walk the fields in that same order, and GetBufSize adds
 * up the same sizes. Full packages put the main and sub order bytes in front of the body.
 */
using PelneVia;

namespace WCGLS2GC.p001_BasicOp
{
	/// <summary>
	/// Order 1/2: result of entering the game. On success it names the gate server to connect to and
	/// the check code to log in there with.
	/// </summary>
	public class WCGLS2GC_001_002_EnterGameRes : _IALProtocolStructure
	{
		//是否成功
		private bool res;
		//网关ip
		private string gateServerIp;
		//网关端口
		private int gateServerPort;
		//网关登录校验码
		private string checkCode;

		/// <summary>
		/// A new object reads as a failure with no gate server and no check code until it is set or
		/// read.
		/// </summary>
		public WCGLS2GC_001_002_EnterGameRes()
		{
			res = false;
			gateServerIp = string.Empty;
			gateServerPort = 0;
			checkCode = string.Empty;
		}

		//主序号
		public byte getMainOrder()
		{
			return 1;
		}

		//副序号
		public byte getSubOrder()
		{
			return 2;
		}

		//是否成功
		public bool getRes()
		{
			return res;
		}
		public void setRes(bool _res)
		{
			res = _res;
		}

		//网关ip
		public string getGateServerIp()
		{
			return gateServerIp;
		}
		public void setGateServerIp(string _gateServerIp)
		{
			gateServerIp = _gateServerIp;
		}

		//网关端口
		public int getGateServerPort()
		{
			return gateServerPort;
		}
		public void setGateServerPort(int _gateServerPort)
		{
			gateServerPort = _gateServerPort;
		}

		//网关登录校验码
		public string getCheckCode()
		{
			return checkCode;
		}
		public void setCheckCode(string _checkCode)
		{
			checkCode = _checkCode;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// Example: the size is 1 for res, plus 4 for the port, plus whatever ALProtocolCommon
			// gives for each of the two strings.
			size += 1;	//res
			size += ALProtocolCommon.GetStringBufSize(gateServerIp);	//gateServerIp
			size += 4;	//gateServerPort
			size += ALProtocolCommon.GetStringBufSize(checkCode);	//checkCode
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
			// Any nonzero byte reads as true. Reads must keep the same order as the writes in
			// PutUnzipBuf, or later fields take the wrong bytes.
			res = (_buf.get() != (byte)0);
			gateServerIp = _buf.getString();
			gateServerPort = _buf.getInt();
			checkCode = _buf.getString();
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.put(res ? (byte)1 : (byte)0);
			_buf.putString(gateServerIp);
			_buf.putInt(gateServerPort);
			_buf.putString(checkCode);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// GetBufSize plus the two order bytes, so the allocation matches what is put after it.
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
			// Body only, with no order bytes, which is the form readPackage expects back.
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			// Wraps the bytes and reads them as a body, with no order bytes in front.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
