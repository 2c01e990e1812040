/*
 * Asks whether a player has a character, carrying a server id, a character id and a team id. The
 * payload is long sid, long actorid, int teamid, 20 bytes in all. Here the int comes last, unlike
 * the battle messages that lead with the team id, so reader and writer must keep this order.
 * makeFullPackage puts the order bytes 10 and 50 in front.
 */
using UnityEngine;
using PelneVia;
using Common;

namespace ZALSALIO.p010_BattleOp
{
	/* 检查玩家是否有角色 */
	public class ZALSALIO_010_050_CheckActor: _IALProtocolStructure
	{
		/* 服务器ServerID */
		private		long		sid			;
		/* 角色ID */
		private		long		actorid			;
		/* 队伍ID */
		private		int			teamid			;
		
		public ZALSALIO_010_050_CheckActor()
		{
			sid			=	0			;
			actorid			=	0			;
			teamid			=	0			;
		}

		public byte	getMainOrder() { return 010; }
		public byte	getSubOrder()  { return 050; }
		
		/* 服务器ServerID */
		public	long		getSid()
		{
			return sid;
		}

		/* 服务器ServerID */
		public	void	setSid( long _sid )
		{
			sid	= _sid;
		}
		
		/* 角色ID */
		public	long		getActorid()
		{
			return actorid;
		}

		/* 角色ID */
		public	void	setActorid( long _actorid )
		{
			actorid	= _actorid;
		}
		
		/* 队伍ID */
		public	int		getTeamid()
		{
			return teamid;
		}

		/* 队伍ID */
		public	void	setTeamid( int _teamid )
		{
			teamid	= _teamid;
		}
		
		/// <summary>
		/// 20 = 8 + 8 + 4; 22 with the two order bytes.
		/// </summary>
		public	int	GetBufSize() 	{ int iBufSize = 20;			return iBufSize; }
		public	int	GetFullPackBufSize() 	{ int iBufSize = 22;			return iBufSize; }
			
		public void	ReadUnzipBuf( ALProtocolBuf _buf )
		{
			sid		= _buf.getLong();
			actorid		= _buf.getLong();
			teamid		= _buf.getInt();
		}
		
		public void	PutUnzipBuf( ALProtocolBuf _buf )
		{
			_buf.putLong( sid );
			_buf.putLong( actorid );
			_buf.putInt( teamid );
		}
		
		public byte[] makeFullPackage()
		{
			// The extra 2 bytes hold getMainOrder and getSubOrder, which are written before
			// PutUnzipBuf appends the payload.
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
		
		public void readPackage( byte[] _buf )
		{
			// The fields are read from the bare payload, so passing in a makeFullPackage result
			// would take the two order bytes as the start of sid.
			ALProtocolBuf buf = new ALProtocolBuf( _buf );
			ReadUnzipBuf( buf );
		}
		
		public void readPackage( ALProtocolBuf _buf )
		{
			ReadUnzipBuf( _buf );
		}
	}
}
