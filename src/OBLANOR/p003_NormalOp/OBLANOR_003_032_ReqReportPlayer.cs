/*
 * Serializes the request with main order 3 and sub order 32. Its body holds a long targetUid, an
 * int reportType and a string content, in that order. The two fixed-size fields take 12 bytes, and
 * the string adds a size computed by ALProtocolCommon.GetStringBufSize. makeFullPackage puts the
 * two order bytes in front. readPackage reads the fields back in the same order from a body
 * without order bytes.
 */
using UnityEngine;

namespace OBLANOR.p003_NormalOp
{
	//请求举报玩家
	public class OBLANOR_003_032_ReqReportPlayer : PelneVia._IALProtocolStructure
	{
		//被举报人的uid
		private long targetUid;
		//举报类型
		private int reportType;
		//举报内容
		private string content;

		public OBLANOR_003_032_ReqReportPlayer()
		{
			// All three fields get defaults, so a request built without setters still has values
			// to size and write.
			targetUid = 0L;reportType = 0;content = string.Empty;
		}

		//主的序号
		public byte getMainOrder() {
			return 3;
		}

		//子的序号
		public byte getSubOrder() {
			return 32;
		}

		//读取被举报人的uid
		public long getTargetUid() {
			return targetUid;
		}
				
		//设置被举报人的uid
		public void setTargetUid(long _targetUid) {
			targetUid = _targetUid;
		}
		
		//读取举报类型
		public int getReportType() {
			return reportType;
		}
				
		//设置举报类型
		public void setReportType(int _reportType) {
			reportType = _reportType;
		}
		
		//读取举报内容
		public string getContent() {
			return content;
		}
				
		//设置举报内容
		public void setContent(string _content) {
			content = _content;
		}

		//得到包体的字节数
		public int GetBufSize() {
			// 8 for the long plus 4 for the int, then whatever GetStringBufSize returns for
			// content. For example, if that call returned 10, the body would be 22 bytes and the
			// full packet 24.
			int size = 8 + 4;
			size += PelneVia.ALProtocolCommon.GetStringBufSize(content);
			return size;
		}
		
		//得到整包的字节数
		public int GetFullPackBufSize() {
			// This is the body size plus 2 order bytes, so 10 + 4 here equals 8 + 4 + 2 in
			// GetBufSize. The string part must be added the same way in both methods.
			int size = 10 + 4;
			size += PelneVia.ALProtocolCommon.GetStringBufSize(content);
			return size;
		}
		
		//读包
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
			// The read order long, int, string must match the write order in PutUnzipBuf. The
			// string's length is variable, so it has to come last for this layout.
			targetUid = _buf.getLong();reportType = _buf.getInt();content = _buf.getString();
		}
		
		//写包
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
			// Writes in the same order GetBufSize counts. If content changes between sizing and
			// writing, the allocated size will no longer match what is written.
			_buf.putLong(targetUid);_buf.putInt(reportType);_buf.putString(content);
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
			// The array must start at targetUid, not at the two order bytes.
			ReadUnzipBuf(buf);
		}	

		public void readPackage(PelneVia.ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
