/*
 * Holds a battle-face message for one team (a group id, a face id and a third long, raceId) and
 * converts it to and from the binary protocol buffer. PutUnzipBuf and ReadUnzipBuf fix the wire
 * order: int groupId, then long faceId, then long raceId. Every package method passes through one
 * of those two, so they must change together, along with the byte counts in GetBufSize.
 * makeFullPackage puts the order bytes 10 and 35 in front, while makePackage and readPackage work
 * on the bare 20-byte payload.
 */
using UnityEngine;
using PelneVia;
using Common;

namespace ZALSALIO.p010_BattleOp
{
	/* 上传战斗表情图片 */
	public class ZALSALIO_010_035_SendBattleFace: _IALProtocolStructure
	{
		/* 队伍ID */
		private		int			groupId			;
		/* 表情ID */
		private		long		faceId			;
		private		long		raceId			;
		
		public ZALSALIO_010_035_SendBattleFace()
		{
			groupId		=	0			;
			faceId		=	0			;
			raceId		=	0			;
		}

		/// <summary>
		/// C# has no octal literals, so 010 and 035 are the decimal values 10 and 35.
		/// </summary>
		public byte	getMainOrder() { return 010; }
		public byte	getSubOrder()  { return 035; }
		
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
		
		/* 表情ID */
		public	long		getFaceId()
		{
			return faceId;
		}

		/* 表情ID */
		public	void	setFaceId( long _faceId )
		{
			faceId	= _faceId;
		}
		
		public	long		getRaceId()
		{
			return raceId;
		}

		public	void	setRaceId( long _raceId )
		{
			raceId	= _raceId;
		}
		
		/// <summary>
		/// 20 = 4 (int groupId) + 8 (faceId) + 8 (raceId); the full-package size adds 2 for the
		/// main and sub order bytes.
		/// </summary>
		public	int	GetBufSize() 	{ int iBufSize = 20;			return iBufSize; }
		public	int	GetFullPackBufSize() 	{ int iBufSize = 22;			return iBufSize; }
			
		public void	ReadUnzipBuf( ALProtocolBuf _buf )
		{
			groupId		= _buf.getInt();
			faceId		= _buf.getLong();
			raceId		= _buf.getLong();
		}
		
		public void	PutUnzipBuf( ALProtocolBuf _buf )
		{
			_buf.putInt( groupId );
			_buf.putLong( faceId );
			_buf.putLong( raceId );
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
