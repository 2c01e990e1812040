/*
 * Server push with main order 1 and sub order 51, carrying one login token string. Unlike the
 * fixed-size messages, both size methods ask ALProtocolCommon.GetStringBufSize for the token's
 * encoded size. makeFullPackage allocates that size plus two for the order bytes, then writes the
 * string through putString.
 */
using PelneVia;

namespace WCGLS2GC.p001_BasicOp
{
	// 当给玩家刷新登陆token时,推送
	public class WCGLS2GC_001_051_OnNotifyNewLoginToken : _IALProtocolStructure
	{
		private string token;

		public WCGLS2GC_001_051_OnNotifyNewLoginToken()
		{
			// The token starts non-null, so size and write calls on a fresh instance never receive
			// a null token.
			token = string.Empty;
		}

		public byte getMainOrder()
		{
			return 1;
		}

		public byte getSubOrder()
		{
			return 51;
		}

		public string getToken()
		{
			return token;
		}

		public void setToken(string _token)
		{
			token = _token;
		}

		public int GetBufSize()
		{
			int bufSize = 0;
			bufSize += ALProtocolCommon.GetStringBufSize(token);
			return bufSize;
		}

		public int GetFullPackBufSize()
		{
			int bufSize = 2;
			bufSize += ALProtocolCommon.GetStringBufSize(token);
			return bufSize;
		}

		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// getString must consume exactly what putString wrote, since the token is the whole
			// body.
			token = _buf.getString();
			return;
		}

		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putString(token);
			return;
		}

		public byte[] makeFullPackage()
		{
			// 需要根据结构体字节数重新调整size
			int i_size = this.GetBufSize() + 2;
			ALProtocolBuf buf = ALProtocolBuf.allocate(i_size);
			buf.put(1);
			buf.put(51);
			this.PutUnzipBuf(buf);
			return buf.getBuf();
		}

		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if (_recBuf == null)
			{
				return;
			}
			_recBuf.put(1);
			_recBuf.put(51);
			PutUnzipBuf(_recBuf);
		}

		public byte[] makePackage()
		{
			// 需要根据结构体字节数重新调整size
			int i_size = this.GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(i_size);
			this.PutUnzipBuf(buf);
			return buf.getBuf();
		}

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
