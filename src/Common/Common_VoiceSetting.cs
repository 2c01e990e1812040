/*
 * Holds two switches and converts them to and from a two-byte body on ALProtocolBuf, one byte
 * each, microphone first and speaker second. GetBufSize, PutUnzipBuf and ReadUnzipBuf must keep
 * that same order and count. The package methods put the two order bytes, both 0, in front of the
 * body, and the readPackage overloads expect the body alone.
 */
using PelneVia;

namespace Common
{
	/// <summary>
	/// Voice chat setting: microphone and speaker switches.
	/// </summary>
	public class Common_VoiceSetting : _IALProtocolStructure
	{
		//麦克风是否打开
		private bool isMicroOn;
		//扬声器是否打开
		private bool isSpeakerOn;

		public Common_VoiceSetting()
		{
			isMicroOn = false;
			isSpeakerOn = false;
		}

		//主序号
		public byte getMainOrder()
		{
			return 0;
		}

		//副序号
		public byte getSubOrder()
		{
			return 0;
		}

		//麦克风是否打开
		public bool getIsMicroOn()
		{
			return isMicroOn;
		}
		public void setIsMicroOn(bool _isMicroOn)
		{
			isMicroOn = _isMicroOn;
		}

		//扬声器是否打开
		public bool getIsSpeakerOn()
		{
			return isSpeakerOn;
		}
		public void setIsSpeakerOn(bool _isSpeakerOn)
		{
			isSpeakerOn = _isSpeakerOn;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			size += 1;	//isMicroOn
			size += 1;	//isSpeakerOn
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
			// Any nonzero byte reads as true, while PutUnzipBuf writes only 1 or 0.
			isMicroOn = (_buf.get() != (byte)0);
			isSpeakerOn = (_buf.get() != (byte)0);
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.put(isMicroOn ? (byte)1 : (byte)0);
			_buf.put(isSpeakerOn ? (byte)1 : (byte)0);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
			// Two order bytes plus the 2-byte body give 4 bytes; microphone on and speaker off
			// yields 0, 0, 1, 0.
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
			int size = GetBufSize();
			ALProtocolBuf buf = ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}

		//解析包体
		public void readPackage(byte[] _buf)
		{
			// The array must start at the body, so the two order bytes of a full package have to
			// be dropped first.
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
