/*
 * Returns a stored client-data record: an error code, the slot index and an optional byte array.
 * The payload is two ints followed by the array. GetBufSize counts the array as a 4-byte length
 * plus its bytes, so the message size depends on the data set. makeFullPackage prefixes the order
 * bytes 11 and 1.
 */
using UnityEngine;
using PelneVia;
using Common;

namespace ZALSALIO.p011_ClientDataOp
{
	/* 返回查询结果（大于2级建议使用下面的消息包） */
	public class ZALSALIO_011_001_RetQueryClientData: _IALProtocolStructure
	{
		/* 错误码 */
		private		int			errorCode			;
		/* 索引序号（0-40） */
		private		int			index			;
		/* <= 2K的数据 */
		private		byte[] 		data			;
		
		public ZALSALIO_011_001_RetQueryClientData()
		{
			errorCode			=	0			;
			index			=	0			;
			// data starts null, and GetBufSize treats null as zero bytes, so a message with no
			// data still sizes to 12.
			data			=	null			;
		}

		public byte	getMainOrder() { return 011; }
		public byte	getSubOrder()  { return 001; }
		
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
		
		/* 索引序号（0-40） */
		public	int		getIndex()
		{
			return index;
		}

		/* 索引序号（0-40） */
		public	void	setIndex( int _index )
		{
			index	= _index;
		}
		
		/* <= 2K的数据 */
		public	byte[]		getData()
		{
			return data;
		}

		/* <= 2K的数据 */
		public	void	setData( byte[] _data )
		{
			// The array reference is stored as given, with no check of the 2K limit noted above.
			data	= _data;
		}
		
		/// <summary>
		/// 8 for errorCode and index, then 4 for the array's length field plus its bytes. A
		/// 100-byte array gives 8 + 4 + 100 = 112, and 114 for the full package.
		/// </summary>
		public	int	GetBufSize() 	{ int iBufSize = 8;			iBufSize += 4 + ( data == null ? 0 : data.Length );			return iBufSize; }
		public	int	GetFullPackBufSize() 	{ int iBufSize = 10;			iBufSize += 4 + ( data == null ? 0 : data.Length );			return iBufSize; }
			
		public void	ReadUnzipBuf( ALProtocolBuf _buf )
		{
			errorCode		= _buf.getInt();
			index		= _buf.getInt();
			data		= _buf.getByteBuffer();
		}
		
		public void	PutUnzipBuf( ALProtocolBuf _buf )
		{
			_buf.putInt( errorCode );
			_buf.putInt( index );
			_buf.putByteBuffer( data );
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
