/*
 * Chat send request with command bytes 2 and 1, carrying one Common_Msg. The message is written
 * behind a 4-byte length equal to its GetBufSize, and on reading that length is used to reposition
 * after the nested read. makeFullPackage writes 2 and 1 before the body, and makePackage writes
 * the body alone.
 */
using PelneVia;

using GC2GS;
using Common;

namespace GC2GS.p002_MsgOp {
	public class MCCGC2GS_002_001_ReqSendMsg  : _IALProtocolStructure {

		/** 属性定义 **/
		/// <summary>  聊天信息 </summary>
		private Common_Msg msg; 

		/** 构造函数 **/
		public MCCGC2GS_002_001_ReqSendMsg() {
			
					// 初始化变量
					msg = new Common_Msg();
					
		}


        /** 主命令字获取函数 **/
		public byte getMainOrder() {
			
			  	  // The main order 2 and sub order 1 are the same bytes makeFullPackage writes as
			  	  // its header.
			  	  return 2; // 信息操作
			  	
		}

        /** 副命令字获取函数 **/
		public byte getSubOrder() {
				
			  	  return 1;   // 提交信息
			  	
		}

		/** 属性msg的getXXX函数 **/
		public Common_Msg getMsg() {
		   return msg;
		}

		/** 属性msg的setXXX函数 **/
		public void setMsg(Common_Msg _msg) {
			  // This replaces the whole message object, and sizing and writing use whatever object
			  // was set last.
			  msg = _msg;
		}

        /** GetBufSize函数将确定整个结构体写到一个Buf中所需空间的大小 **/
		public int GetBufSize() {

			int totalSize = 0; // （结构本身空间大小 + 结构中包含结构的实际所有使用大小 + 结构中数组的实际空间大小）
			        // For a message with an empty sender and a text of size s, this is 4 + 42 + s.
			        totalSize += 4 + msg.GetBufSize();  // 指定长度:聊天信息 
			return totalSize;
		}

		
		/** GetFullPackBufSize函数将确定整个整个完整包结构体写到一个Buf中所需空间的大小 **/
		public int GetFullPackBufSize() {
			
			int totalSize = 0; // （结构本身空间大小 + 结构中包含结构的实际所有使用大小 + 结构中数组的实际空间大小）
			        // The 2 command bytes come on top of the body size.
			        totalSize += 2;  // 命令字

			        totalSize += 4 + msg.GetBufSize();  // 指定长度:聊天信息 
			return totalSize;
		}

		/** 设置从协议Buf中读取数据结构真正有用的数据，已删除相应的加密实现 **/
		public void ReadUnzipBuf(ALProtocolBuf _buf) {
		      
		             // 提取参数:聊天信息
		        	   int smsg_size = _buf.getInt();
		        	   // The position is taken after the 4-byte length, so start plus length marks
		        	   // the end of the message bytes.
		        	   int srcPos_msg = _buf.getCurPos(); 
		        	   // After the nested read, setPosition moves to start plus length, however
		        	   // many bytes the read consumed.
		        	   msg.ReadUnzipBuf(_buf);
		        	   // 偏移指针到msg的偏移结尾处
		        	   _buf.setPosition(srcPos_msg + smsg_size);
		        
		 	}

		/** 将数据结构整理到协议Buf中，已删除相应的加密实现 **/
		public void PutUnzipBuf(ALProtocolBuf _buf) { 
		      
		             // 写入参数:聊天信息
		        	   _buf.putInt(msg.GetBufSize()); 
		        	   // The length prefix is written before the message body, in the same order
		        	   // ReadUnzipBuf expects.
		        	   msg.PutUnzipBuf(_buf);
		        
		 	}

		/** 构造一个整个完整的包 **/
		public byte[] makeFullPackage() {

			// 初始化一个结构体将被写到的空间的大小
			int buf_size = GetBufSize() + 2;

			// 申请需要写入的空间
			ALProtocolBuf send_buf = ALProtocolBuf.allocate(buf_size);

		    // 写入包头
		    send_buf.put(2); 
		    // The header bytes 2 and 1 take the 2 extra bytes allocated above GetBufSize.
		    send_buf.put(1);
		    
		    // 写入包体
		    PutUnzipBuf(send_buf);
			
			// 返回结构体字符串
			return send_buf.getBuf();

		}

		/** 构造一个整个完整的包，将结果写到_recBuf里 **/
		public void makeFullPackage(ALProtocolBuf _recBuf) {
			
			// 判断是否为空
		    if (_recBuf == null)
		        return;
		      
		    // 写入包头
		    _recBuf.put(2); 
		    // The header goes into the caller's buffer. A null buffer is ignored.
		    _recBuf.put(1);
		    
		    // 写入包体
		    PutUnzipBuf(_recBuf);
			

		}


		/** 构造一个结构体协议包 **/
		public byte[] makePackage() {

			// 初始化一个结构体将被写到的空间的大小
			int buf_size = GetBufSize();

			// 申请需要写入的空间
			ALProtocolBuf send_buf = ALProtocolBuf.allocate(buf_size);

		    
		    // 写入包体
		    PutUnzipBuf(send_buf);
			
			// 返回结构体字符串
			return send_buf.getBuf();

		}


        /** 解析一个结构体协议包 **/
		public void readPackage(byte[] _buf) {

			// 初始化一个结构体将被写到的空间(byte[] -> ProtocolBuf)
			ALProtocolBuf src_buf = new ALProtocolBuf(_buf);

			// 从解密的Buf里取出各个参数
        	ReadUnzipBuf(src_buf);

		}
		
		/** 解析一个结构体协议包 **/
		public void readPackage(ALProtocolBuf _buf) {
			// 从解密的Buf里取出各个参数
        	ReadUnzipBuf(_buf);
		}
	} /** end of MCCGC2GS_002_001_ReqSendMsg **/
}
