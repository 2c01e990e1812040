/*
 * Carries the 0x1/0x16 chat-connection reply. The body holds a success flag, an Int64 mccUid, the
 * connectIp string, an Int32 connectPort and a checkCode string, in that order. The bool travels
 * as one byte, so the fixed part of the body is 13 bytes, and the two strings add whatever
 * GetStringBufSize reports for them.
 */
using UnityEngine;
using System;
using PelneVia;
namespace ZALSALIO.p001_BasicOp {
	/// <summary>
	/// 聊天连接信息返回
	/// </summary>
	public class ZALSALIO_001_022_RetChatConnectInfo : _IALProtocolStructure
	{
		
		//是否成功

		private bool res;
		
		//UID

		private Int64 mccUid;
		
		//连接的IP

		private string connectIp;
		
		//连接端口

		private Int32 connectPort;
		
		//校验码

		private string checkCode;
		
		public ZALSALIO_001_022_RetChatConnectInfo()
		{
			res = false;
			mccUid = 0;
			connectIp = string.Empty;
			connectPort = 0;
			checkCode = string.Empty;
		}

		public byte getMainOrder()
		{
			return 0x1;
		}
		
		public byte getSubOrder()
		{
			return 0x16;
		}
		
		public bool getRes()
		{
			return res;		
		}
		
		public void setRes(bool _res)
		{
			res = _res;		
		}
		
		public Int64 getMccUid()
		{
			return mccUid;		
		}
		
		public void setMccUid(Int64 _mccUid)
		{
			mccUid = _mccUid;		
		}
		
		public string getConnectIp()
		{
			return connectIp;		
		}
		
		public void setConnectIp(string _connectIp)
		{
			connectIp = _connectIp;		
		}
		
		public Int32 getConnectPort()
		{
			return connectPort;		
		}
		
		public void setConnectPort(Int32 _connectPort)
		{
			connectPort = _connectPort;		
		}
		
		public string getCheckCode()
		{
			return checkCode;		
		}
		
		public void setCheckCode(string _checkCode)
		{
			checkCode = _checkCode;		
		}
		
		/// <summary>
		/// 13 = 1 (res byte) + 8 (mccUid) + 4 (connectPort). Both strings are added on top. The
		/// full package adds 2 more, for a base of 15.
		/// </summary>
		public int GetBufSize()
		{
			//获取数据的大小

			int bufSize = 13;
			bufSize += ALProtocolCommon.GetStringBufSize(connectIp);
			bufSize += ALProtocolCommon.GetStringBufSize(checkCode);
			
			return bufSize;
		}

		public int GetFullPackBufSize()
		{
			//获取数据的大小

			int bufSize = 15;
			bufSize += ALProtocolCommon.GetStringBufSize(connectIp);
			bufSize += ALProtocolCommon.GetStringBufSize(checkCode);
			
			return bufSize;
		}

		/// <summary>
		/// Any nonzero byte reads as true. PutUnzipBuf only ever writes 1 or 0.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			res = _buf.get()!=0;
			mccUid = _buf.getLong();
			// The IP is read between mccUid and connectPort. The fields must stay in this order
			// because nothing marks where one field ends and the next begins other than the string
			// encoding itself.
			connectIp = _buf.getString();
			connectPort = _buf.getInt();
			checkCode = _buf.getString();
		}
		
		/// <summary>
		/// Writes res, mccUid, connectIp, connectPort and checkCode, mirroring ReadUnzipBuf.
		/// </summary>
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.put(res ? (byte)1:(byte)0);
			_buf.putLong(mccUid);
			_buf.putString(connectIp);
			_buf.putInt(connectPort);
			_buf.putString(checkCode);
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
