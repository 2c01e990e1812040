/*
 * Carries a view update for one team: the view center on the X and Z axes and a scale factor. The
 * payload is a fixed 16 bytes, written and read in the order group id, center X, center Z, scale.
 * Every package method passes through PutUnzipBuf or ReadUnzipBuf, and makeFullPackage adds the
 * order bytes 10 and 38 in front.
 */
using UnityEngine;
using PelneVia;
using Common;

namespace ZALSALIO.p010_BattleOp
{
	/* 通知客户端视野更新了 */
	public class ZALSALIO_010_038_RetSyncView: _IALProtocolStructure
	{
		/* 队伍ID */
		private		int			groupid			;
		/* 视野中心X */
		private		int			centerX			;
		/* 视野中心Z */
		private		int			centerZ			;
		/* 视野缩放比例 */
		private		float			scale			;
		
		public ZALSALIO_010_038_RetSyncView()
		{
			groupid			=	0			;
			centerX			=	0			;
			centerZ			=	0			;
			// The int literal 0 converts to 0.0f, so a freshly built message reports scale 0 until
			// a value is set or decoded.
			scale			=	0			;
		}

		/// <summary>
		/// 038 is decimal 38 in C#, which reads leading zeros as decimal rather than octal.
		/// </summary>
		public byte	getMainOrder() { return 010; }
		public byte	getSubOrder()  { return 038; }
		
		/* 队伍ID */
		public	int		getGroupid()
		{
			return groupid;
		}

		/* 队伍ID */
		public	void	setGroupid( int _groupid )
		{
			groupid	= _groupid;
		}
		
		/* 视野中心X */
		public	int		getCenterX()
		{
			return centerX;
		}

		/* 视野中心X */
		public	void	setCenterX( int _centerX )
		{
			centerX	= _centerX;
		}
		
		/* 视野中心Z */
		public	int		getCenterZ()
		{
			return centerZ;
		}

		/* 视野中心Z */
		public	void	setCenterZ( int _centerZ )
		{
			centerZ	= _centerZ;
		}
		
		/* 视野缩放比例 */
		public	float		getScale()
		{
			return scale;
		}

		/* 视野缩放比例 */
		public	void	setScale( float _scale )
		{
			scale	= _scale;
		}
		
		/// <summary>
		/// 16 = three 4-byte ints plus a 4-byte float; 18 with the order bytes.
		/// </summary>
		public	int	GetBufSize() 	{ int iBufSize = 16;			return iBufSize; }
		public	int	GetFullPackBufSize() 	{ int iBufSize = 18;			return iBufSize; }
			
		public void	ReadUnzipBuf( ALProtocolBuf _buf )
		{
			groupid		= _buf.getInt();
			centerX		= _buf.getInt();
			centerZ		= _buf.getInt();
			scale		= _buf.getFloat();
		}
		
		public void	PutUnzipBuf( ALProtocolBuf _buf )
		{
			_buf.putInt( groupid );
			_buf.putInt( centerX );
			_buf.putInt( centerZ );
			_buf.putFloat( scale );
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
