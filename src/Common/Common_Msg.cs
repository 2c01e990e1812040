/*
 * Serializes a chat message to and from an ALProtocolBuf. The message holds a session id, a nested
 * sender user record, text, a time tag, a flag and a type. Fixed fields take 8 or 4 bytes. The
 * sender is preceded by a 4-byte length equal to its GetBufSize, and the reader uses that length
 * to land just past the sender's bytes. GetBufSize must match exactly what PutUnzipBuf writes,
 * because makePackage allocates from it. makeFullPackage puts two command bytes before the body,
 * while readPackage starts reading the body at the buffer's current position without skipping any
 * header.
 */
using PelneVia;

namespace Common {
	public class Common_Msg  : _IALProtocolStructure {

		/** 属性定义 **/
		/// <summary>  会话ID </summary>
		private long sessionId; 
		/// <summary>  发送人 </summary>
		private Common_User sender; 
		/// <summary>  消息文本 </summary>
		private string content; 
		/// <summary>  时间 </summary>
		private int timeTag; 
		/// <summary>  消息标记（参照eMsgFlag） </summary>
		private int flag; 
		/// <summary>  消息类型(参照eMsgType) </summary>
		private int msgType; 
	
		/** 构造函数 **/
		public Common_Msg() {
			
					// 初始化属性
				sessionId = 0;
				// The sender starts as an empty user, so sizing and writing can call into it
				// directly, and ReadUnzipBuf fills this existing object instead of creating one.
				sender = new Common_User();
				// Content starts as an empty string, so GetStringBufSize and putString receive a
				// string even if setContent is never called.
				content = string.Empty;
				timeTag = 0;
				flag = 0;
				msgType = 0;
					
		}


		/** 主命令字获取函数 **/
		public byte getMainOrder() {
			
			  	  // Both command bytes are 0, the same two values makeFullPackage writes as its
			  	  // header.
			  	  return 0;
			  	
		}

		/** 副命令字获取函数 **/
		public byte getSubOrder() {
				
			  	  return 0;
			  	
		}

		/** 属性sessionId的getXXX函数 **/
		public long getSessionId() {
		   return sessionId;
		}

		/** 属性sessionId的setXXX函数 **/
		public void setSessionId(long _sessionId) {
			  sessionId = _sessionId;
		}

		/** 属性sender的getXXX函数 **/
		public Common_User getSender() {
		   return sender;
		}

		/** 属性sender的setXXX函数 **/
		public void setSender(Common_User _sender) {
			  sender = _sender;
		}

		/** 属性content的getXXX函数 **/
		public string getContent() {
		   return content;
		}

		/** 属性content的setXXX函数 **/
		public void setContent(string _content) {
			  content = _content;
		}

		/** 属性timeTag的getXXX函数 **/
		public int getTimeTag() {
		   return timeTag;
		}

		/** 属性timeTag的setXXX函数 **/
		public void setTimeTag(int _timeTag) {
			  timeTag = _timeTag;
		}

		/** 属性flag的getXXX函数 **/
		public int getFlag() {
		   return flag;
		}

		/** 属性flag的setXXX函数 **/
		public void setFlag(int _flag) {
			  flag = _flag;
		}

		/** 属性msgType的getXXX函数 **/
		public int getMsgType() {
		   return msgType;
		}

		/** 属性msgType的setXXX函数 **/
		public void setMsgType(int _msgType) {
			  msgType = _msgType;
		}

		/** GetBufSize函数将确定整个结构体写到一个Buf中所需空间的大小 **/
		public int GetBufSize() {
			  int totalSize = 0; // （结构本身空间大小 + 结构中包含结构的实际所有使用大小 + 结构中数组的实际空间大小）
			        totalSize += 8;  // 数据类型：会话ID 
			        // The 4 counts the length prefix written before the sender. For example, a
			        // sender with 3 extra bytes sizes to 8+8+2+3 = 21, so this term adds 25.
			        totalSize += 4 + sender.GetBufSize();  // 指定长度:发送人 
			        // The text's size comes from the library helper and must agree with what
			        // putString writes later.
			        totalSize += ALProtocolCommon.GetStringBufSize(content); // 字符串实际长度 ：消息文本 
			        totalSize += 4;  // 数据类型：时间 
			        totalSize += 4;  // 数据类型：消息标记（参照eMsgFlag） 
			        totalSize += 4;  // 数据类型：消息类型(参照eMsgType) 
			  // With an empty sender (18 bytes) and a text of size s, the total is 8 + 22 + s + 12
			  // = 42 + s.
			  return totalSize;
		}

		/** GetFullPackBufSize函数将确定整个整个完整包结构体写到一个Buf中所需空间的大小 **/
		public int GetFullPackBufSize() {
			  int totalSize = 0; // （结构本身空间大小 + 结构中包含结构的实际所有使用大小 + 结构中数组的实际空间大小）
			        // The full package is GetBufSize plus these 2 header bytes.
			        totalSize += 2; // 主副命令字的空间
			        totalSize += 8;  // 数据类型：会话ID 
			        totalSize += 4 + sender.GetBufSize();  // 指定长度:发送人 
			        totalSize += ALProtocolCommon.GetStringBufSize(content); // 字符串实际长度 ：消息文本 
			        totalSize += 4;  // 数据类型：时间 
			        totalSize += 4;  // 数据类型：消息标记（参照eMsgFlag） 
			        totalSize += 4;  // 数据类型：消息类型(参照eMsgType) 
			  return totalSize;
		}

		/** 设置从协议Buf中读取数据结构真正有用的数据，已删除相应的加密实现 **/
		public void ReadUnzipBuf(ALProtocolBuf _buf) {
		      
		             // 提取参数:会话ID
		        	   sessionId = _buf.getLong();
		        
		             // 提取参数:发送人
		        	   int ssender_size = _buf.getInt();
		        	   // The position is taken after the length prefix, so start plus length
		        	   // points just past the sender's bytes.
		        	   int srcPos_sender = _buf.getCurPos(); 
		        	   // Whatever the nested read consumes, the setPosition that follows realigns
		        	   // the buffer to the end the length prefix declares.
		        	   sender.ReadUnzipBuf(_buf);
		        	   // 偏移指针到sender的偏移结尾处
		        	   _buf.setPosition(srcPos_sender + ssender_size);
		        
		             // 提取参数:消息文本
		        	   content = _buf.getString(); 
		        
		             // 提取参数:时间
		        	   timeTag = _buf.getInt();
		        
		             // 提取参数:消息标记（参照eMsgFlag）
		        	   flag = _buf.getInt();
		        
		             // 提取参数:消息类型(参照eMsgType)
		        	   msgType = _buf.getInt();
    	} 

		/** 将数据结构整理到协议Buf中，已删除相应的加密实现 **/
		public void PutUnzipBuf(ALProtocolBuf _buf) {
		      
		             // 写入参数:会话ID
		        	   _buf.putLong(sessionId);
		        
		             // 写入参数:发送人
		        	   _buf.putInt(sender.GetBufSize()); 
		        	   // The prefix written just before is the sender's GetBufSize, so the reader
		        	   // lands correctly only if the sender's sizing and writing agree.
		        	   sender.PutUnzipBuf(_buf);
		        
		             // 写入参数:消息文本
		        	   _buf.putString(content); 
		        
		             // 写入参数:时间
		        	   _buf.putInt(timeTag);
		        
		             // 写入参数:消息标记（参照eMsgFlag）
		        	   _buf.putInt(flag);
		        
		             // 写入参数:消息类型(参照eMsgType)
		        	   _buf.putInt(msgType);
    	}



        /** 构造一个整个完整的包 **/
		public byte[] makeFullPackage() {

			// 初始化一个结构体将被写到的空间的大小
			int buf_size = GetBufSize() + 2;

			// 申请需要写入的空间
			ALProtocolBuf send_buf = ALProtocolBuf.allocate(buf_size);

			// 写入包头
			send_buf.put(0); 
			// These are the main and sub command bytes (0, 0), and they fill the extra 2 bytes
			// allocated above GetBufSize.
			send_buf.put(0);
			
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
			_recBuf.put(0); 
			// The header and body go into the caller's buffer at its current position, so the
			// caller needs room for GetFullPackBufSize bytes.
			_recBuf.put(0);
			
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
	} /** end of Common_Msg **/
}
