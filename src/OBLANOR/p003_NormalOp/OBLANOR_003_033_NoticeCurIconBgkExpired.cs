/*
 * Builds the message for main order 3, sub order 33, which has no fields, so the full packet is
 * only its two order bytes. makeFullPackage writes those bytes. readPackage has no body to parse,
 * so receiving this message carries no data beyond its order bytes.
 */
using UnityEngine;

namespace OBLANOR.p003_NormalOp
{
	//通知当前使用中的头像背景已过期，服务器已恢复为默认头像背景
	public class OBLANOR_003_033_NoticeCurIconBgkExpired : PelneVia._IALProtocolStructure
	{

		//主的序号
		public byte getMainOrder() {
			return 3;
		}

		//子的序号
		public byte getSubOrder() {
			return 33;
		}

		//得到包体的字节数
		public int GetBufSize() {
			int size = 0;
			return size;
		}
		
		//得到整包的字节数
		public int GetFullPackBufSize() {
			int size = 2;
			return size;
		}
		
		//读包
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		}
		
		//写包
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
		}
		
		//创建整包
		public byte[] makeFullPackage() {
			// 0 + 2 = 2, so the array is {3, 33}.
			int size = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(size);
			buf.put(getMainOrder());buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
			// A null buffer is skipped without writing or raising an error.
			if(_recBuf == null)
			{
				return;
			}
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
			// With no fields there is nothing to read, and the array contents are ignored.
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}	

		public void readPackage(PelneVia.ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
