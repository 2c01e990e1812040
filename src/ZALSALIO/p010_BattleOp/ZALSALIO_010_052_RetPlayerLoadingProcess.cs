/*
 * Reports one player's current loading progress as a player id and a float progress value. The
 * 12-byte payload is long uid then float loadingProgress, written and read by PutUnzipBuf and
 * ReadUnzipBuf. makeFullPackage puts the order bytes 10 and 52 ahead of it.
 */
using UnityEngine;
using PelneVia;
using Common;

namespace ZALSALIO.p010_BattleOp
{
	/* 返回玩家当前的加载进度 */
	public class ZALSALIO_010_052_RetPlayerLoadingProcess: _IALProtocolStructure
	{
		/* 玩家ID */
		private		long		uid			;
		/* 玩家加载进度0-1 */
		private		float			loadingProgress			;
		
		public ZALSALIO_010_052_RetPlayerLoadingProcess()
		{
			uid			=	0			;
			loadingProgress			=	0			;
		}

		public byte	getMainOrder() { return 010; }
		public byte	getSubOrder()  { return 052; }
		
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
		
		/* 玩家加载进度0-1 */
		public	float		getLoadingProgress()
		{
			return loadingProgress;
		}

		/* 玩家加载进度0-1 */
		public	void	setLoadingProgress( float _loadingProgress )
		{
			// The field comment gives a 0-1 range, but nothing here clamps or checks the value, so
			// whatever float is set is sent.
			loadingProgress	= _loadingProgress;
		}
		
		/// <summary>
		/// 12 = 8-byte long + 4-byte float; 14 with the order bytes.
		/// </summary>
		public	int	GetBufSize() 	{ int iBufSize = 12;			return iBufSize; }
		public	int	GetFullPackBufSize() 	{ int iBufSize = 14;			return iBufSize; }
			
		public void	ReadUnzipBuf( ALProtocolBuf _buf )
		{
			uid		= _buf.getLong();
			loadingProgress		= _buf.getFloat();
		}
		
		public void	PutUnzipBuf( ALProtocolBuf _buf )
		{
			_buf.putLong( uid );
			_buf.putFloat( loadingProgress );
		}
		
		public byte[] makeFullPackage()
		{
			// GetBufSize + 2 equals GetFullPackBufSize, 14 here.
			int iBufSize = GetBufSize() + 2;
			ALProtocolBuf _buf = ALProtocolBuf.allocate( iBufSize );
			_buf.put( getMainOrder() );
			_buf.put( getSubOrder() );
			
			PutUnzipBuf( _buf );
			
			return _buf.getBuf();
		}
		/// <summary>
		/// Returns at once on a null buffer; otherwise it appends 14 bytes, so the buffer needs
		/// that much room.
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
