/*
 * Serializes the request with main order 3 and sub order 31, whose body is one long, iconBgk. The
 * caller fills it with setIconBgk. makeFullPackage then writes the two order bytes followed by the
 * long. readPackage parses a bare body back into the field.
 */
using UnityEngine;

namespace OBLANOR.p003_NormalOp
{
	//请求更换头像背景
	public class OBLANOR_003_031_ReqChgIconBgk : PelneVia._IALProtocolStructure
	{
		//内存中的id,参考（IdMapping
		private long iconBgk;

		public OBLANOR_003_031_ReqChgIconBgk()
		{
			// Starts at 0, so sending before setIconBgk sends 0.
			iconBgk = 0L;
		}

		//主的序号
		public byte getMainOrder() {
			return 3;
		}

		//子的序号
		public byte getSubOrder() {
			return 31;
		}

		//读取内存中的id,参考（IdMapping
		public long getIconBgk() {
			return iconBgk;
		}
				
		//设置内存中的id,参考（IdMapping
		public void setIconBgk(long _iconBgk) {
			iconBgk = _iconBgk;
		}

		//得到包体的字节数
		public int GetBufSize() {
			// 8 bytes for the single long. The full packet is 8 + 2 = 10, matching
			// GetFullPackBufSize.
			int size = 8;
			return size;
		}
		
		//得到整包的字节数
		public int GetFullPackBufSize() {
			int size = 10;
			return size;
		}
		
		//读包
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
			// This mirrors PutUnzipBuf. Both handle exactly one long, in the same position.
			iconBgk = _buf.getLong();
		}
		
		//写包
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
			_buf.putLong(iconBgk);
		}
		
		//创建整包
		public byte[] makeFullPackage() {
			int size = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(size);
			buf.put(getMainOrder());buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
			if(_recBuf == null)
			{
				return;
			}
			// After the two order bytes the body follows directly, so a caller's buffer needs 10
			// bytes free.
			_recBuf.put(getMainOrder());_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		
		//创建包体
		public byte[] makePackage() {
			int size = GetBufSize();
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(size);
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		//读包
		public void readPackage(byte[] _buf) {
			// Expects body bytes only, with the long at offset 0.
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}	

		public void readPackage(PelneVia.ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
