/*
 * Carries the 0x1/0x8 reply, whose whole body is a single 4-byte err. The field comment says 0
 * means success.
 */
using UnityEngine;
using System;
using PelneVia;
namespace ZALSALIO.p001_BasicOp {
	/// <summary>
	/// 设置返回
	/// </summary>
	public class ZALSALIO_001_008_RetSetParam : _IALProtocolStructure
	{
		
		//改成功与否[ 0 成功 ]

		private Int32 err;
		
		public ZALSALIO_001_008_RetSetParam()
		{
			err = 0;
		}

		public byte getMainOrder()
		{
			return 0x1;
		}
		
		public byte getSubOrder()
		{
			return 0x8;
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
		/// 4 bytes for the one Int32 field. GetFullPackBufSize adds the two order bytes for a total
		/// of 6.
		/// </summary>
		public int GetBufSize()
		{
			//获取数据的大小

			int bufSize = 4;
			
			return bufSize;
		}

		public int GetFullPackBufSize()
		{
			//获取数据的大小

			int bufSize = 6;
			
			return bufSize;
		}

		/// <summary>
		/// Consumes exactly 4 bytes from the buffer's current position. Any order bytes must
		/// already have been read past.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			err = _buf.getInt();
		}
		
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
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
		/// <summary>
		/// Writes the order bytes and then err into a caller's buffer, which needs 6 free bytes. A
		/// null buffer makes the method return without writing.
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
