/*
 * Carries a help-request message raised in a quick battle: the team id, the player id and the id
 * of the chosen message. Its 20-byte payload is written and read as int groupId, long uid, long
 * messageId. makeFullPackage places the order bytes 10 and 39 ahead of it, giving 22 bytes.
 */
using UnityEngine;
using PelneVia;
using Common;

namespace ZALSALIO.p010_BattleOp
{
	/* 速战发起求助消息 */
	public class ZALSALIO_010_039_OnBattleQuickMessage: _IALProtocolStructure
	{
		/* 队伍ID */
		private		int			groupId			;
		/* 玩家ID */
		private		long		uid			;
		/* 求助消息id */
		private		long		messageId			;
		
		public ZALSALIO_010_039_OnBattleQuickMessage()
		{
			groupId			=	0			;
			uid			=	0			;
			messageId			=	0			;
		}

		public byte	getMainOrder() { return 010; }
		public byte	getSubOrder()  { return 039; }
		
		/* 队伍ID */
		public	int		getGroupId()
		{
			return groupId;
		}

		/* 队伍ID */
		public	void	setGroupId( int _groupId )
		{
			groupId	= _groupId;
		}
		
		/* 玩家ID */
		public	long		getUid()
		{
			return uid;
		}

		/* 玩家ID */
		public	void	setUid( long _uid )
		{
			uid	= _uid;
		}
		
		/* 求助消息id */
		public	long		getMessageId()
		{
			return messageId;
		}

		/* 求助消息id */
		public	void	setMessageId( long _messageId )
		{
			messageId	= _messageId;
		}
		
		/// <summary>
		/// 20 = 4 + 8 + 8; changing a field type in PutUnzipBuf without updating this would leave
		/// makePackage allocating the wrong size.
		/// </summary>
		public	int	GetBufSize() 	{ int iBufSize = 20;			return iBufSize; }
		public	int	GetFullPackBufSize() 	{ int iBufSize = 22;			return iBufSize; }
			
		public void	ReadUnzipBuf( ALProtocolBuf _buf )
		{
			groupId		= _buf.getInt();
			uid		= _buf.getLong();
			messageId		= _buf.getLong();
		}
		
		public void	PutUnzipBuf( ALProtocolBuf _buf )
		{
			_buf.putInt( groupId );
			_buf.putLong( uid );
			_buf.putLong( messageId );
		}
		
		public byte[] makeFullPackage()
		{
			int iBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate( iBufSize );
			_buf.put( getMainOrder() );
			_buf.put( getSubOrder() );
			
			PutUnzipBuf( _buf );
			
			return _buf.getBuf();
		}
		/// <summary>
		/// Writes the two order bytes and the payload into the caller's buffer, 22 bytes in all, so
		/// the caller must supply one with that much room. A null buffer is ignored without any
		/// error.
		/// </summary>
		public void makeFullPackage(ALProtocolBuf _recBuf)
		{
			if (_recBuf == null)
			{
				return;
			}
			
			_recBuf.put( getMainOrder() );
			_recBuf.put( getSubOrder() );
			
			PutUnzipBuf( _recBuf );
		}
		
		public byte[] makePackage()
		{
			int iBufSize = GetBufSize();
			ALProtocolBuf _buf = ALProtocolBuf.allocate( iBufSize );
		
			PutUnzipBuf( _buf );
			
			return _buf.getBuf();
		}
		
		public void readPackage( byte[] _buf )
		{
			ALProtocolBuf buf = new ALProtocolBuf( _buf );
			ReadUnzipBuf( buf );
		}
		
		public void readPackage( ALProtocolBuf _buf )
		{
			ReadUnzipBuf( _buf );
		}
	}
}
