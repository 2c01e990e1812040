/*
 * Serializes the request with main order 3 and sub order 36. Its body holds an int contact_id,
 * then the string desc, then the string contact_string. Setters fill the fields first. GetBufSize
 * counts 4 bytes for the int and adds GetStringBufSize for each string. makeFullPackage writes the
 * two order bytes, then PutUnzipBuf writes the fields in that same order. readPackage reads them
 * back from a bare body.
 */
using UnityEngine;

namespace OBLANOR.p003_NormalOp
{
	//请求快捷反馈
	public class OBLANOR_003_036_ReqQuickFeedBack : PelneVia._IALProtocolStructure
	{
		//联系方式类型
		private int contact_id;
		//反馈内容
		private string desc;
		//联系方式
		private string contact_string;

		public OBLANOR_003_036_ReqQuickFeedBack()
		{
			// The two strings start as string.Empty, so sizing and writing have a value to work
			// with even if no setter is called.
			contact_id = 0;desc = string.Empty;contact_string = string.Empty;
		}

		//主的序号
		public byte getMainOrder() {
			return 3;
		}

		//子的序号
		public byte getSubOrder() {
			return 36;
		}

		//读取联系方式类型
		public int getContact_id() {
			return contact_id;
		}
				
		//设置联系方式类型
		public void setContact_id(int _contact_id) {
			contact_id = _contact_id;
		}
		
		//读取反馈内容
		public string getDesc() {
			return desc;
		}
				
		//设置反馈内容
		public void setDesc(string _desc) {
			desc = _desc;
		}
		
		//读取联系方式
		public string getContact_string() {
			return contact_string;
		}
				
		//设置联系方式
		public void setContact_string(string _contact_string) {
			contact_string = _contact_string;
		}

		//得到包体的字节数
		public int GetBufSize() {
			// 4 bytes for contact_id, then each string's own size. For example, if the two
			// GetStringBufSize calls returned 20 and 8, the body would be 32 bytes and the full
			// packet 34.
			int size = 4;
			size += PelneVia.ALProtocolCommon.GetStringBufSize(desc);
			size += PelneVia.ALProtocolCommon.GetStringBufSize(contact_string);
			return size;
		}
		
		//得到整包的字节数
		public int GetFullPackBufSize() {
			// This is the same sum plus the 2 order bytes, so 6 here equals 4 + 2. Both methods
			// must add the same strings.
			int size = 6;
			size += PelneVia.ALProtocolCommon.GetStringBufSize(desc);
			size += PelneVia.ALProtocolCommon.GetStringBufSize(contact_string);
			return size;
		}
		
		//读包
		public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf) {
			// The two strings are read in the order desc then contact_string. Swapping them on
			// only one side would put each value into the other field.
			contact_id = _buf.getInt();desc = _buf.getString();contact_string = _buf.getString();
		}
		
		//写包
		public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf) {
			// The write order here must stay identical to the read order in ReadUnzipBuf and to
			// the sum in GetBufSize.
			_buf.putInt(contact_id);_buf.putString(desc);_buf.putString(contact_string);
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
			// The array must begin at contact_id, not at the order bytes.
			PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
			ReadUnzipBuf(buf);
		}	

		public void readPackage(PelneVia.ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
