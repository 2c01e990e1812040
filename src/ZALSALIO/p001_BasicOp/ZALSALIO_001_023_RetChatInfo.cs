/*
 * Carries the 0x1/0x17 chat-session reply: a one-byte success flag, an Int64 sessionId and an
 * Int32 sessionIdx. Nothing in it varies in length, so the body is always 13 bytes, or 15 with the
 * order bytes.
 */
using UnityEngine;
using System;
using PelneVia;
namespace ZALSALIO.p001_BasicOp {
	/// <summary>
	/// 聊天会话连接信息返回 
	/// </summary>
	public class ZALSALIO_001_023_RetChatInfo : _IALProtocolStructure
	{
		
		//是否成功

		private bool res;
		
		//会话ID

		private Int64 sessionId;
		
		//会话的索引号

		private Int32 sessionIdx;
		
		public ZALSALIO_001_023_RetChatInfo()
		{
			res = false;
			sessionId = 0;
			sessionIdx = 0;
		}

		public byte getMainOrder()
		{
			return 0x1;
		}
		
		public byte getSubOrder()
		{
			return 0x17;
		}
		
		public bool getRes()
		{
			return res;		
		}
		
		public void setRes(bool _res)
		{
			res = _res;		
		}
		
		public Int64 getSessionId()
		{
			return sessionId;		
		}
		
		public void setSessionId(Int64 _sessionId)
		{
			sessionId = _sessionId;		
		}
		
		public Int32 getSessionIdx()
		{
			return sessionIdx;		
		}
		
		public void setSessionIdx(Int32 _sessionIdx)
		{
			sessionIdx = _sessionIdx;		
		}
		
		/// <summary>
		/// 13 = 1 (res) + 8 (sessionId) + 4 (sessionIdx).
		/// </summary>
		public int GetBufSize()
		{
			//获取数据的大小

			int bufSize = 13;
			
			return bufSize;
		}

		public int GetFullPackBufSize()
		{
			//获取数据的大小

			int bufSize = 15;
			
			return bufSize;
		}

		/// <summary>
		/// Any nonzero first byte counts as success. The byte is followed by exactly 8 and then 4
		/// bytes.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			res = _buf.get()!=0;
			sessionId = _buf.getLong();
			sessionIdx = _buf.getInt();
		}
		
		/// <summary>
		/// Writes the bool as 1 or 0, then sessionId and sessionIdx, in the same order the reader
		/// expects.
		/// </summary>
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.put(res ? (byte)1:(byte)0);
			_buf.putLong(sessionId);
			_buf.putInt(sessionIdx);
		}
		/// <summary>
		/// 制作全包
		/// </summary>
		/// <returns>The full package.</returns>
		public byte[] makeFullPackage()
		{
			int length = GetBufSize() + 2;//2 协议包 MAIN SUB
			ALProtocolBuf _buf = ALProtocolBuf.allocate(length);
			_buf.put(this.getMainOrder());
			_buf.put(this.getSubOrder());
			this.PutUnzipBuf(_buf);
			return _buf.getBuf();
		}
		/// <summary>
		/// The caller's buffer needs 15 free bytes. A null buffer makes the method return without
		/// writing.
		/// </summary>
		public void makeFullPackage(global::PelneVia.ALProtocolBuf _recBuf)
		{
			if(_recBuf == null)
			{
				return;
			}
			_recBuf.put(this.getMainOrder());
			_recBuf.put(this.getSubOrder());
			this.PutUnzipBuf(_recBuf);
		}
		/// <summary>
		/// 序列化
		/// </summary>
		/// <returns>The package.</returns>
		public byte[] makePackage()
		{
			int length = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate(length);
			PutUnzipBuf(_buf);
			return _buf.getBuf();
		}
		/// <summary>
		/// 反序列化
		/// </summary>
		/// <param name="_buf">_buf.</param>
		public void readPackage(byte[] _buf)
		{
			ALProtocolBuf ubuf = new ALProtocolBuf(_buf);
			this.ReadUnzipBuf(ubuf);
		}
		public void readPackage(ALProtocolBuf _buf)
		{
			this.ReadUnzipBuf(_buf);
		}
	}


}
