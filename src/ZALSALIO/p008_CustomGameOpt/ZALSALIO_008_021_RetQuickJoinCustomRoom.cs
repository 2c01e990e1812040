/*
 * Carries the int result code of a quick-join request for a custom room as a 4-byte body. A full
 * package prefixes it with the command bytes 0x08 and 0x15. Those bytes match getMainOrder and
 * getSubOrder (21) only because both are hard-coded alike.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
	public class ZALSALIO_008_021_RetQuickJoinCustomRoom : _IALProtocolStructure {
		
		private 	int 	errCode;
		
		public	ZALSALIO_008_021_RetQuickJoinCustomRoom()
		{
			errCode	=	0;
		}
		
		public byte	getMainOrder()
		{
			return	8;
		}
		
		public byte	getSubOrder()
		{
			return	21;
		}
	
		public int getErrCode()
		{
			return errCode;
		}
		
		public void setErrCode(int _errCode)
		{
			errCode = _errCode;
		}
		
		public int	GetBufSize()
		{
			int		_retSize	=	0;
			_retSize	+=	4;	//	errCode
			
			return	_retSize;
		}
		
		public int	GetFullPackBufSize()
		{
			int		_retSize	=	GetBufSize();
			
			_retSize	+=	2;	//	协议头
						
			return	_retSize;
		}
		
		public	void			ReadUnzipBuf(ALProtocolBuf _buf)
		{
			errCode	=	_buf.getInt();
		}
		
		public	void			PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(errCode);
		}
		
		public	byte[]	makeFullPackage()
		{
			int		_buf_size	=	GetBufSize()	+	2;	//	协议头
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			_buf.put( (byte)0x08 );	//大指令
			_buf.put( (byte)0x15 );	//小指令
			
			PutUnzipBuf(_buf);
			
			return	_buf.getBuf();
		}
		
		public void		makeFullPackage(ALProtocolBuf	_recBuf)
		{
			if(_recBuf == null)
			{
				return;
			}
			
			_recBuf.put( (byte)0x08 );	//大指令
			_recBuf.put( (byte)0x15 );	//小指令
			
			PutUnzipBuf(_recBuf);
		}
		
		public	byte[]	makePackage()
		{
			int		_buf_size	=	GetBufSize();
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			PutUnzipBuf(_buf);
			return	_buf.getBuf();
		}
		
		/// <summary>
		/// Nothing here skips command bytes, so the array is decoded from the buffer's starting
		/// position as the body alone, which is the form makePackage produces.
		/// </summary>
		public	void	readPackage(byte[]	_buf)
		{
			ALProtocolBuf	_recBuf	=	new ALProtocolBuf(_buf);
			
			ReadUnzipBuf(_recBuf);
		}
		
		public	void	readPackage(ALProtocolBuf	_buf)
		{
			ReadUnzipBuf(_buf);
		}
		
	};
};
