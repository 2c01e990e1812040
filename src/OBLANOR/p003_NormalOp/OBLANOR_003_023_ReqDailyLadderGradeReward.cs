/*
 * Builds the message for main order 3, sub order 23, which carries no fields, so its whole packet
 * is only the two order bytes. makeFullPackage writes those two bytes and then the empty body.
 * makePackage and readPackage work on the body alone, which is empty here.
 */
using UnityEngine;

namespace OBLANOR.p003_NormalOp
{
	//请求每日段位等级变更奖励
	public class OBLANOR_003_023_ReqDailyLadderGradeReward : PelneVia._IALProtocolStructure
	{

		//主的序号
		public byte getMainOrder() {
			return 3;
		}

		//子的序号
		public byte getSubOrder() {
			return 23;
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
			// The 2 extra bytes are for the main and sub order. This gives 0 + 2 = 2, so the array
			// returned is {3, 23}.
			int size = GetBufSize() + 2;
			PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(size);
			buf.put(getMainOrder());buf.put(getSubOrder());
			PutUnzipBuf(buf);
			return buf.getBuf();
		}
		
		public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf) {
			// A null buffer is skipped: nothing is written and no error is raised.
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
			// There is no body, so this reads nothing and any bytes in the array are left unread.
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}	

		public void readPackage(PelneVia.ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
