/*
 * Carries the countdown sent when a custom game is about to start, as a single int. The body is 4
 * bytes, or 6 with the command bytes 0x08 and 0x22 (34, the sub order) that makeFullPackage writes
 * first.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
	public class ZALSALIO_008_034_OnCustomGameReadyToStart : _IALProtocolStructure {
		
		private 	int 	countDown;
		
		public	ZALSALIO_008_034_OnCustomGameReadyToStart()
		{
			countDown	=	0;
		}
		
		public byte	getMainOrder()
		{
			return	8;
		}
		
		public byte	getSubOrder()
		{
			return	34;
		}
	
		public int getCountDown()
		{
			return countDown;
		}
		
		public void setCountDown(int _countDown)
		{
			countDown = _countDown;
		}
		
		public int	GetBufSize()
		{
			int		_retSize	=	0;
			_retSize	+=	4;	//	countDown
			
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
			countDown	=	_buf.getInt();
		}
		
		public	void			PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putInt(countDown);
		}
		
		public	byte[]	makeFullPackage()
		{
			int		_buf_size	=	GetBufSize()	+	2;	//	协议头
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			_buf.put( (byte)0x08 );	//大指令
			_buf.put( (byte)0x22 );	//小指令
			
			PutUnzipBuf(_buf);
			
			return	_buf.getBuf();
		}
		
		/// <summary>
		/// On a null buffer the method returns quietly, so a caller gets no error and nothing is
		/// written. Otherwise both command bytes and the 4-byte countdown go into the buffer it was
		/// given.
		/// </summary>
		public void		makeFullPackage(ALProtocolBuf	_recBuf)
		{
			if(_recBuf == null)
			{
				return;
			}
			
			_recBuf.put( (byte)0x08 );	//大指令
			_recBuf.put( (byte)0x22 );	//小指令
			
			PutUnzipBuf(_recBuf);
		}
		
		public	byte[]	makePackage()
		{
			int		_buf_size	=	GetBufSize();
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			PutUnzipBuf(_buf);
			return	_buf.getBuf();
		}
		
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
