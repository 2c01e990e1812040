/*
 * Builds the reply that carries another player's record under order bytes 0x1/0x6. The body is a
 * length-prefixed ZALSALIO_001_006_Inter_PlayerInfo followed by a 4-byte playerDetailsType. The
 * prefix lets the reader jump past the nested record to the trailing int. The nested object is
 * created in the constructor and must stay non-null, because the size, read and write methods all
 * call into it.
 */
using UnityEngine;
using System;
using PelneVia;
using Common;
namespace ZALSALIO.p001_BasicOp {
	/// <summary>
	/// 查询玩家信息返回
	/// </summary>
	public class ZALSALIO_001_006_RetLookUpOtherPlayerInfo : _IALProtocolStructure
	{
		
		//查看的玩家信息

		private global::ZALSALIO.p001_BasicOp.ZALSALIO_001_006_Inter_PlayerInfo otherPlayerInfo;
		
		//玩家详细数据的类型

		private Int32 playerDetailsType;
		
		public ZALSALIO_001_006_RetLookUpOtherPlayerInfo()
		{
			otherPlayerInfo = new global::ZALSALIO.p001_BasicOp.ZALSALIO_001_006_Inter_PlayerInfo();
			playerDetailsType = 0;
		}

		public byte getMainOrder()
		{
			return 0x1;
		}
		
		public byte getSubOrder()
		{
			return 0x6;
		}
		
		public global::ZALSALIO.p001_BasicOp.ZALSALIO_001_006_Inter_PlayerInfo getOtherPlayerInfo()
		{
			return otherPlayerInfo;		
		}
		
		/// <summary>
		/// Replaces the nested record. Passing null makes the later GetBufSize, PutUnzipBuf and
		/// ReadUnzipBuf calls throw.
		/// </summary>
		public void setOtherPlayerInfo(global::ZALSALIO.p001_BasicOp.ZALSALIO_001_006_Inter_PlayerInfo _otherPlayerInfo)
		{
			otherPlayerInfo = _otherPlayerInfo;		
		}
		
		public Int32 getPlayerDetailsType()
		{
			return playerDetailsType;		
		}
		
		public void setPlayerDetailsType(Int32 _playerDetailsType)
		{
			playerDetailsType = _playerDetailsType;		
		}
		
		/// <summary>
		/// The base of 4 is playerDetailsType. The nested record adds its 4-byte length prefix plus
		/// its own size.
		/// </summary>
		public int GetBufSize()
		{
			//获取数据的大小

			int bufSize = 4;
			bufSize+=4+otherPlayerInfo.GetBufSize();
			
			return bufSize;
		}

		public int GetFullPackBufSize()
		{
			//获取数据的大小

			int bufSize = 6;
			bufSize+=4+otherPlayerInfo.GetBufSize();
			
			return bufSize;
		}

		/// <summary>
		/// Seeking to prefix position + length puts the cursor on playerDetailsType even if the
		/// nested read stopped short of or past that point. The nested lists are appended to, not
		/// replaced.
		/// </summary>
		public void ReadUnzipBuf(ALProtocolBuf _buf)
		{
			int otherPlayerInfoLen = _buf.getInt();
			int otherPlayerInfoPos = _buf.getCurPos();
			otherPlayerInfo.ReadUnzipBuf(_buf);
			_buf.setPosition(otherPlayerInfoLen+otherPlayerInfoPos);
			playerDetailsType = _buf.getInt();
		}
		
		/// <summary>
		/// The nested record is written before playerDetailsType, matching the read order.
		/// </summary>
		public void PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(otherPlayerInfo.GetBufSize());
			otherPlayerInfo.PutUnzipBuf(_buf);
			_buf.putInt(playerDetailsType);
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
