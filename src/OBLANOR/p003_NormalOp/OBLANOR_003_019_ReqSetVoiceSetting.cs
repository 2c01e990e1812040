/*
 * Builds and parses the 3/19 request, whose body is a voice setting framed by a 4-byte length.
 * PutUnzipBuf writes voiceSetting.GetBufSize() as that length, followed by the setting's own
 * bytes. ReadUnzipBuf reads the length, lets the setting read itself, then moves the cursor to the
 * end of the framed region.
 */
using PelneVia;

namespace OBLANOR.p003_NormalOp
{
	/// <summary>
	/// Order 3/19: save the voice setting. The setting is framed by its own length prefix.
	/// </summary>
	public class OBLANOR_003_019_ReqSetVoiceSetting : _IALProtocolStructure
	{
		//语音设置
		private Common.Common_VoiceSetting voiceSetting;

		public OBLANOR_003_019_ReqSetVoiceSetting()
		{
			// Created here so that GetBufSize and PutUnzipBuf have an object to call into;
			// setVoiceSetting replaces it.
			voiceSetting = new Common.Common_VoiceSetting();
		}

		//主序号
		public byte getMainOrder()
		{
			return 3;
		}

		//副序号
		public byte getSubOrder()
		{
			return 19;
		}

		//语音设置
		public Common.Common_VoiceSetting getVoiceSetting()
		{
			return voiceSetting;
		}
		public void setVoiceSetting(Common.Common_VoiceSetting _voiceSetting)
		{
			voiceSetting = _voiceSetting;
		}

		//包体字节数
		public int GetBufSize()
		{
			int size = 0;
			// Four bytes for the length prefix plus the setting's size: a 6-byte setting gives a
			// 10-byte body and a 12-byte full package.
			size += 4 + voiceSetting.GetBufSize();	//voiceSetting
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
			int voiceSettingLength = _buf.getInt();
			int voiceSettingPos = _buf.getCurPos();
			voiceSetting.ReadUnzipBuf(_buf);
			// Jumps to the start position plus the declared length. If the prefix says 20 but the
			// setting read only 16 bytes, the other 4 are skipped and the next read begins after
			// the frame.
			_buf.setPosition(voiceSettingPos + voiceSettingLength);
		}

		//写包体
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(voiceSetting.GetBufSize());
			voiceSetting.PutUnzipBuf(_buf);
		}

		//生成完整协议包(序号 + 包体)
		public byte[] makeFullPackage()
		{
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
			ALProtocolBuf buf = new ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}

		public void readPackage(ALProtocolBuf _buf)
		{
			ReadUnzipBuf(_buf);
		}
	}
}
