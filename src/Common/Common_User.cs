/*
 * Serializes a user record, made of two 64-bit ids and a variable list of extra bytes, into an
 * ALProtocolBuf and back. The list is written as a 16-bit count followed by one byte per item, so
 * GetBufSize is always 18 plus the item count. The record is embedded in Common_Msg behind a
 * length prefix. Its package helpers work the same way there: makeFullPackage adds two zero
 * command bytes, and makePackage writes only the body.
 */
using System;
using System.Collections.Generic;

using PelneVia;

namespace Common {
	public class Common_User  : _IALProtocolStructure {

		/** 属性定义 **/
		/// <summary>  用户ID </summary>
		private long uid; 
		/// <summary>  游戏ID </summary>
		private long gameUid; 
		/// <summary>  用户信息字段扩充位 </summary>
		private List<byte> extraInfo; 

		/** 构造函数 **/
		public Common_User() {
			
					// 初始化变量
					uid = 0;
					gameUid = 0;
					// The list starts empty. ReadUnzipBuf appends to it and never clears it.
					extraInfo = new List<byte>();
					
		}


        /** 主命令字获取函数 **/
		public byte getMainOrder() {
			
			  	  // Both command bytes are 0, the same values makeFullPackage writes.
			  	  return 0;
			  	
		}

        /** 副命令字获取函数 **/
		public byte getSubOrder() {
				
			  	  return 0;
			  	
		}

		/** 属性uid的getXXX函数 **/
		public long getUid() {
		   return uid;
		}

		/** 属性uid的setXXX函数 **/
		public void setUid(long _uid) {
			  uid = _uid;
		}

		/** 属性gameUid的getXXX函数 **/
		public long getGameUid() {
		   return gameUid;
		}

		/** 属性gameUid的setXXX函数 **/
		public void setGameUid(long _gameUid) {
			  gameUid = _gameUid;
		}

		/** 属性extraInfo的getXXX函数 **/
		public List<byte> getExtraInfo() {
		   // This returns the live list, so changes made by the caller alter what is serialized
		   // and sized.
		   return extraInfo;
		}

		/** 属性extraInfo的setXXX函数 **/
		public void addExtraInfo(byte _extraInfo) {
			  // Items can only be appended here; no setter replaces or removes them.
			  extraInfo.Add(_extraInfo);
		}

        /** GetBufSize函数将确定整个结构体写到一个Buf中所需空间的大小 **/
		public int GetBufSize() {

			int totalSize = 0; // （结构本身空间大小 + 结构中包含结构的实际所有使用大小 + 结构中数组的实际空间大小）
			        totalSize += 8;  // 数据类型：用户ID 

			        totalSize += 8;  // 数据类型：游戏ID 

			        // These 2 bytes hold the short count that precedes the items.
			        totalSize += 2;  // 数据结构个数

			        // Each item takes one byte. For example, 5 extra bytes give 8+8+2+5 = 23.
			        totalSize += extraInfo.Count; // 数组可能的最大使用空间
			return totalSize;
		}

		
		/** GetFullPackBufSize函数将确定整个整个完整包结构体写到一个Buf中所需空间的大小 **/
		public int GetFullPackBufSize() {
			
			int totalSize = 0; // （结构本身空间大小 + 结构中包含结构的实际所有使用大小 + 结构中数组的实际空间大小）
			        // The full package is the body plus the 2 command bytes.
			        totalSize += 2;  // 命令字

			        totalSize += 8;  // 数据类型：用户ID 

			        totalSize += 8;  // 数据类型：游戏ID 

			        totalSize += 2;  // 数据结构个数
			        totalSize += extraInfo.Count; // 数组可能的最大使用空间
			return totalSize;
		}

		/** 设置从协议Buf中读取数据结构真正有用的数据，已删除相应的加密实现 **/
		public void ReadUnzipBuf(ALProtocolBuf _buf) {
			
		             // 提取参数:用户ID
		        	   uid = _buf.getLong();
		        
		             // 提取参数:游戏ID
		        	   gameUid = _buf.getLong();
		        
                     // 提取结构数组个数
		        	   int extrainfo_size  = _buf.getShort();
		        
		             // 提取参数:用户信息字段扩充位 
		        	   for (int i=0;i<extrainfo_size;i++) {
		        
		        	   // Each item is read as one raw byte and appended after any items already in
		        	   // the list, as many times as the short count says.
		        	   byte extraInfo_item = 0;
		        	   
					           // 提取结构数组参数
					           extraInfo_item = _buf.get();
			           	   
			           	   // 添加结构数组参数值:用户信息字段扩充位
			           	   extraInfo.Add(extraInfo_item);
			           	   
		        	   }
		 	}

		/** 将数据结构整理到协议Buf中，已删除相应的加密实现 **/
		public void PutUnzipBuf(ALProtocolBuf _buf) { 
			
		             // 写入参数:用户ID
		        	   _buf.putLong(uid);
		        
		             // 写入参数:游戏ID
		        	   _buf.putLong(gameUid);
		        
                     // 写入数据结构个数
		        	   _buf.putShort((short)extraInfo.Count); 
		             // 写入参数:用户信息字段扩充位 
		        	   for (int i = 0; i < extraInfo.Count; i++) {
		        	   // Items follow the count in list order, one byte each. The count is written
		        	   // as a short, so it only holds values up to 32767.
		        	   _buf.put(extraInfo[i]);
		        
		        	   } 
		        
		 	}

		/** 构造一个整个完整的包 **/
		public byte[] makeFullPackage() {

			// 初始化一个结构体将被写到的空间的大小
			int buf_size = GetBufSize() + 2;

			// 申请需要写入的空间
			ALProtocolBuf send_buf = ALProtocolBuf.allocate(buf_size);

		    // 写入包头
		    send_buf.put(0); 
		    // The two zero header bytes fill the extra 2 bytes allocated above GetBufSize.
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
		    // The header and body go into the caller's buffer at its current position. A null
		    // buffer is ignored.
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

	} /** end of Common_User **/
}
