/*
 * Switches AI hosting in a battle for one team, carrying the team id and a hosting flag as two
 * 4-byte ints. PutUnzipBuf and ReadUnzipBuf fix that order, and the package methods wrap them.
 * makeFullPackage adds the order bytes 10 and 40, giving a 10-byte message.
 */
using UnityEngine;
using PelneVia;
using Common;

namespace ZALSALIO.p010_BattleOp
{
	/* 开启战斗ai托管 */
	public class ZALSALIO_010_040_OnBattleAIHosting: _IALProtocolStructure
	{
		/* 队伍ID */
		private		int			groupId			;
		/* 是否开启ai托管状态 */
		private		int			aiHosting			;
		
		public ZALSALIO_010_040_OnBattleAIHosting()
		{
			groupId			=	0			;
			aiHosting			=	0			;
		}

		public byte	getMainOrder() { return 010; }
		public byte	getSubOrder()  { return 040; }
		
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
		
		/* 是否开启ai托管状态 */
		public	int		getAiHosting()
		{
			return aiHosting;
		}

		/* 是否开启ai托管状态 */
		public	void	setAiHosting( int _aiHosting )
		{
			// Any int is stored as given; this class does not limit the flag to 0 and 1.
			aiHosting	= _aiHosting;
		}
		
		/// <summary>
		/// 8 = two ints; 10 once the order bytes are added.
		/// </summary>
		public	int	GetBufSize() 	{ int iBufSize = 8;			return iBufSize; }
		public	int	GetFullPackBufSize() 	{ int iBufSize = 10;			return iBufSize; }
			
		public void	ReadUnzipBuf( ALProtocolBuf _buf )
		{
			groupId		= _buf.getInt();
			aiHosting		= _buf.getInt();
		}
		
		public void	PutUnzipBuf( ALProtocolBuf _buf )
		{
			_buf.putInt( groupId );
			_buf.putInt( aiHosting );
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
		
		/// <summary>
		/// ReadUnzipBuf starts straight at groupId with no order-byte header, so the bytes given
		/// here should be laid out as makePackage produces them.
		/// </summary>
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
