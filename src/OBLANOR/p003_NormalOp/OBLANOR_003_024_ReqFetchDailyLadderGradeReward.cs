/*
 * Serializes the request with main order 3 and sub order 24, whose body is one int field, grade.
 * The caller sets grade through setGrade first. makeFullPackage then writes the two order bytes,
 * and PutUnzipBuf adds the int after them. readPackage goes the other way and fills grade from a
 * body that starts after the order bytes.
 */
using UnityEngine;

namespace OBLANOR.p003_NormalOp
{
	//领取每日段位变更奖励
	public class OBLANOR_003_024_ReqFetchDailyLadderGradeReward : PelneVia._IALProtocolStructure
	{
		//请求领取的大段位
		private int grade;

		public OBLANOR_003_024_ReqFetchDailyLadderGradeReward()
		{
			// The field starts at 0 until setGrade is called, so an unset request sends 0.
			grade = 0;
		}

		//主的序号
		public byte getMainOrder() {
			return 3;
		}

		//子的序号
		public byte getSubOrder() {
			return 24;
		}

		//读取请求领取的大段位
		public int getGrade() {
			return grade;
		}
				
		//设置请求领取的大段位
		public void setGrade(int _grade) {
			grade = _grade;
		}

		//得到包体的字节数
		public int GetBufSize() {
			// This must match what PutUnzipBuf writes, which is one 4-byte int. GetFullPackBufSize
			// adds the 2 order bytes to give 6.
			int size = 4;
			return size;
		}
		
		//得到整包的字节数
		public int GetFullPackBufSize() {
			int size = 6;
			return size;
		}
		
		//读包
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
			// Fields are read in the same order PutUnzipBuf writes them, so the two methods must
			// change together.
			grade = _buf.getInt();
		}
		
		//写包
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
			_buf.putInt(grade);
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
			// When appending into a caller's buffer, that buffer must have at least 6 bytes free.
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
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}	

		public void readPackage(PelneVia.ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
