/*
 * Announces a custom team member's ready state as a long uid followed by a one-byte flag. That
 * makes a 9-byte body, or 11 bytes once the command bytes 0x08 and 0x21 (33, the sub order) are
 * added by makeFullPackage.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
	public class ZALSALIO_008_033_OnCustomTeamMemberSetReady : _IALProtocolStructure {
		
		private 	long 	uid;
		private 	bool 	isReady;
		
		public	ZALSALIO_008_033_OnCustomTeamMemberSetReady()
		{
			uid	=	0;
			isReady	=	false;
		}
		
		public byte	getMainOrder()
		{
			return	8;
		}
		
		public byte	getSubOrder()
		{
			return	33;
		}
	
		public long getUid()
		{
			return uid;
		}
		
		public void setUid(long _uid)
		{
			uid = _uid;
		}
		
		public bool getIsReady()
		{
			return isReady;
		}
		
		public void setIsReady(bool _isReady)
		{
			isReady = _isReady;
		}
		
		public int	GetBufSize()
		{
			int		_retSize	=	0;
			_retSize	+=	8;	//	uid
			_retSize	+=	1;	//	isReady
			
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
			uid	=	_buf.getLong();
			// Only 0x00 decodes as false. Any other byte counts as ready, though this class itself
			// only ever writes 0x01 for true.
			isReady	=	( (_buf.get() == 0x00) ? false : true );
		}
		
		public	void			PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(uid);
			// The flag takes exactly one byte, which is the 1 counted in GetBufSize.
			_buf.put( ( (isReady == true) ? (byte) 0x01 : (byte) 0x00 ) );
		}
		
		public	byte[]	makeFullPackage()
		{
			int		_buf_size	=	GetBufSize()	+	2;	//	协议头
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			_buf.put( (byte)0x08 );	//大指令
			_buf.put( (byte)0x21 );	//小指令
			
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
			_recBuf.put( (byte)0x21 );	//小指令
			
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
