/*
 * Holds a currency type id and an amount, and converts them to and from a binary layout through
 * ALProtocolBuf: a 4-byte int type followed by an 8-byte long value. PutUnzipBuf and ReadUnzipBuf
 * are mirror images, so both must keep the same field order. Full packages put the two header
 * bytes from getMainOrder and getSubOrder, both zero here, in front of the 12-byte body. Plain
 * packages have no header.
 */
using UnityEngine;
using PelneVia;

namespace Common
{
/** 当前拥有的游戏币种类
 */
	public class ZALSALIO_Currency : _IALProtocolStructure {
		/// <summary>
		///**  @brief 游戏币种类的类型
		///   
		///   正数代表游戏币，从1开始编号，如1为共享的共通游戏币，比如金币
		///   1以后的正整数可以自定义使用，客户端根据不同的编号，进行不同显示
		///   */
		/// </summary>
		private int type;
		
		/// <summary>
		///**  @brief 持有量
		///   
		///   属于游戏需要持有的数量
		///   */
		/// </summary>
		private long value;
		
	public ZALSALIO_Currency() : base()
		{
			type=0;
			value=0;
		}
		
		public byte getMainOrder() {
			return 0;
		}
	
		public byte getSubOrder() {
			return 0;
		}
		
		/// <summary>
		/// @brief 取得游戏币种类的类型
		///
		/// 正数代表游戏币，从1开始编号，如1为共享的共通游戏币，比如金币
		/// 1以后的正整数可以自定义使用，客户端根据不同的编号，进行不同显示
		/// </summary>
		public int getType() {
			return type;
		}
		
		/// <summary>
		/// @brief 设置游戏币种类的类型
		///
		/// 正数代表游戏币，从1开始编号，如1为共享的共通游戏币，比如金币
		/// 1以后的正整数可以自定义使用，客户端根据不同的编号，进行不同显示
		/// </summary>
		public void setType(int _type ) {
			this.type = _type;
		}
		
		/// <summary>
		/// @brief 取得持有量
		/// 属于游戏需要持有的数量
		/// </summary>
		public long getValue() {
			return value;
		}
		
		/// <summary>
		/// @brief 设置持有量
		/// 属于游戏需要持有的数量
		/// </summary>
		public void setValue(long _value ) {
			this.value = _value;
		}
		
		public int GetBufSize()
		{
			int _ret = 0;
	
			// Four bytes for the int type plus eight for the long value, so the body is 12 bytes.
			_ret += 4;
			_ret += 8;
	
			return _ret;
		}
		
		public int GetFullPackBufSize() {
			// Adds the two header bytes that the full-package methods write first: 12 + 2 = 14.
			return GetBufSize() + 2;
		}
	
		/** 协议数据 <功能类似反序列化> */
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			// --- ZALSALIO_Currency ---
			this.type = _buf.getInt();
			// Reads in the order PutUnzipBuf writes; swapping the two reads would misread both
			// fields.
			this.value = _buf.getLong();
		}
	
		/** 协议数据 <功能类似序列化> */
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			// --- ZALSALIO_Currency ---
			_buf.putInt(this.type);
			_buf.putLong(this.value);
		}
	
		/** 取得完全封装后的单体数据字节数组 */
		public byte[] makeFullPackage() {
			int _head_size = 2;
			int _buf_size = GetBufSize();
			// Sized exactly for header plus body, 14 bytes.
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_buf_size + _head_size);
			_buf.put(getMainOrder());
			_buf.put(getSubOrder());
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}
		/** 填充完全封装后的单体数据到提供的ALProtocolBuf中 */
		public void makeFullPackage(ALProtocolBuf _recBuf) {
			// A null buffer is ignored and nothing is written.
			if(_recBuf==null) {
				return;
			}
			_recBuf.put(getMainOrder());
			_recBuf.put(getSubOrder());
			PutUnzipBuf(_recBuf);
		}
		/** 取得当前协议对应的数据字节数组 */
		public byte[] makePackage() {
			int _buf_size = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate(_buf_size);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}
		/** 通过取得协议对应的数据字节数组进行解析 */
		public void readPackage(byte [] _buf) {
			// Expects the header-less layout from makePackage, because no header bytes are skipped
			// before reading.
			ALProtocolBuf _wraper = new ALProtocolBuf(_buf);
			ReadUnzipBuf(_wraper);
		}
		/** 通过取得协议对应的数据缓冲区进行解析 */
		public void readPackage(ALProtocolBuf _buf) {
			ReadUnzipBuf(_buf);
		}
	}
}
