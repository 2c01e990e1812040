/*
 * Carries the 0x1/0x7 reply with two Int64 values (clientSerialize, effectId) and an Int32 err.
 * These travel as a fixed 20-byte body in that order. The size methods return constants because no
 * field varies in length.
 */
using UnityEngine;
using System;
using PelneVia;
namespace ZALSALIO.p001_BasicOp {
	/// <summary>
	/// 搂下处理结果 
	/// </summary>
	public class ZALSALIO_001_007_RetDealRemoteEffectRes : _IALProtocolStructure
	{
		
		//客户端序列

		private Int64 clientSerialize; 
		
		//影响id

		private Int64 effectId; 
		
		//err

		private Int32 err; 
		
		public ZALSALIO_001_007_RetDealRemoteEffectRes()
		{
			clientSerialize = 0;
			effectId = 0;
			err = 0;
		}

		public byte getMainOrder()
		{
			return 0x1;
		}
		
		public byte getSubOrder()
		{
			return 0x7;
		}
		
		public Int64 getClientSerialize()
		{
			return clientSerialize;		
		}
		
		public void setClientSerialize(Int64 _clientSerialize)
		{
			clientSerialize = _clientSerialize;		
		}
		
		public Int64 getEffectId()
		{
			return effectId;		
		}
		
		public void setEffectId(Int64 _effectId)
		{
			effectId = _effectId;		
		}
		
		public Int32 getErr()
		{
			return err;		
		}
		
		public void setErr(Int32 _err)
		{
			err = _err;		
		}
		
		/// <summary>
		/// 20 = 8 (clientSerialize) + 8 (effectId) + 4 (err).
		/// </summary>
		public int GetBufSize()
		{
			//获取数据的大小

			int bufSize = 20;
			
			return bufSize;
		}

		/// <summary>
		/// 22 is the 20-byte body plus the main and sub order bytes, which matches what
		/// makeFullPackage allocates.
		/// </summary>
		public int GetFullPackBufSize()
		{
			//获取数据的大小

			int bufSize = 22;
			
			return bufSize;
		}

		/// <summary>
		/// The read order must match PutUnzipBuf exactly. Because no field has a length prefix, any
		/// change to the field order shifts err.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			clientSerialize = _buf.getLong();
			effectId = _buf.getLong();
			err = _buf.getInt();
		}
		
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(clientSerialize);
			_buf.putLong(effectId);
			_buf.putInt(err);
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
