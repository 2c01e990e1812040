/*
 * Returns only an error code for a client-data query, a single 4-byte int. makeFullPackage yields
 * 6 bytes, the order bytes 11 and 2 followed by the code. makePackage yields the bare 4-byte code
 * that readPackage decodes.
 */
using UnityEngine;
using PelneVia;
using Common;

namespace ZALSALIO.p011_ClientDataOp
{
	/* 返回查询结果 */
	public class ZALSALIO_011_002_RetQueryClientData: _IALProtocolStructure
	{
		/* 错误码 */
		private		int			errorCode			;
		
		public ZALSALIO_011_002_RetQueryClientData()
		{
			errorCode			=	0			;
		}

		/// <summary>
		/// 011 and 002 are decimal 11 and 2; C# reads leading zeros as decimal.
		/// </summary>
		public byte	getMainOrder() { return 011; }
		public byte	getSubOrder()  { return 002; }
		
		/* 错误码 */
		public	int		getErrorCode()
		{
			return errorCode;
		}

		/* 错误码 */
		public	void	setErrorCode( int _errorCode )
		{
			errorCode	= _errorCode;
		}
		
		/// <summary>
		/// 4 = the errorCode int; 6 with the order bytes.
		/// </summary>
		public	int	GetBufSize() 	{ int iBufSize = 4;			return iBufSize; }
		public	int	GetFullPackBufSize() 	{ int iBufSize = 6;			return iBufSize; }
			
		public void	ReadUnzipBuf( ALProtocolBuf _buf )
		{
			errorCode		= _buf.getInt();
		}
		
		public void	PutUnzipBuf( ALProtocolBuf _buf )
		{
			_buf.putInt( errorCode );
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
		/// Writes 6 bytes into the caller's buffer, or nothing when it is null.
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
