/*
 * Heartbeat request with command bytes 1 and 1 and an empty body. The body size is 0 and the read
 * and write methods do nothing, so a full package is just the two command bytes.
 * WCGChatClientListener.heart builds and sends one of these.
 */
using PelneVia;

using GC2GS;

namespace GC2GS.p001_BasicOp {
	public class MCCGC2GS_001_001_ReqHeart  : _IALProtocolStructure {

		/** 构造函数 **/
		public MCCGC2GS_001_001_ReqHeart() {
			
		}


        /** 主命令字获取函数 **/
		public byte getMainOrder() {
			
			  	  // The main order is 1, which matches the first byte makeFullPackage writes.
			  	  return 1;
			  	
		}

        /** 副命令字获取函数 **/
		public byte getSubOrder() {
				
			  	  return 1;   // 心跳
			  	
		}

        /** GetBufSize函数将确定整个结构体写到一个Buf中所需空间的大小 **/
		public int GetBufSize() {

			// The request has no fields, so the body takes no space.
			int totalSize = 0; // （结构本身空间大小 + 结构中包含结构的实际所有使用大小 + 结构中数组的实际空间大小）
			return totalSize;
		}

		
		/** GetFullPackBufSize函数将确定整个整个完整包结构体写到一个Buf中所需空间的大小 **/
		public int GetFullPackBufSize() {
			
			int totalSize = 0; // （结构本身空间大小 + 结构中包含结构的实际所有使用大小 + 结构中数组的实际空间大小）
			        // The full package size is only the 2 command bytes.
			        totalSize += 2;  // 命令字

			return totalSize;
		}

		/** 设置从协议Buf中读取数据结构真正有用的数据，已删除相应的加密实现 **/
		public void ReadUnzipBuf(ALProtocolBuf _buf) {
		      
		 	}

		/** 将数据结构整理到协议Buf中，已删除相应的加密实现 **/
		public void PutUnzipBuf(ALProtocolBuf _buf) { 
		      
		 	}

		/** 构造一个整个完整的包 **/
		public byte[] makeFullPackage() {

			// 初始化一个结构体将被写到的空间的大小
			int buf_size = GetBufSize() + 2;

			// 申请需要写入的空间
			ALProtocolBuf send_buf = ALProtocolBuf.allocate(buf_size);

		    // 写入包头
		    send_buf.put(1); 
		    // The header bytes 1 and 1 fill the 2-byte allocation exactly, since the body adds
		    // nothing.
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
		    _recBuf.put(1); 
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
	} /** end of MCCGC2GS_001_001_ReqHeart **/
}
