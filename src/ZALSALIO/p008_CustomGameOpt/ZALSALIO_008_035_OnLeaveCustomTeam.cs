/*
 * Tells a client it has left a custom team, carrying a long slot id and a one-byte kicked flag.
 * The body is 9 bytes. makeFullPackage prefixes the command bytes 0x08 and 0x23 (35, the sub
 * order), for 11 bytes.
 */
using PelneVia;
using Common;

namespace ZALSALIO.p008_CustomGameOpt
{
	public class ZALSALIO_008_035_OnLeaveCustomTeam : _IALProtocolStructure {
		
		private 	long 	slotId;
		private 	bool 	isKicked;
		
		public	ZALSALIO_008_035_OnLeaveCustomTeam()
		{
			slotId	=	0;
			isKicked	=	false;
		}
		
		public byte	getMainOrder()
		{
			return	8;
		}
		
		public byte	getSubOrder()
		{
			return	35;
		}
	
		public long getSlotId()
		{
			return slotId;
		}
		
		public void setSlotId(long _slotId)
		{
			slotId = _slotId;
		}
		
		public bool getIsKicked()
		{
			return isKicked;
		}
		
		public void setIsKicked(bool _isKicked)
		{
			isKicked = _isKicked;
		}
		
		/// <summary>
		/// slotId is a long here, so it takes 8 bytes. With the 1-byte flag that gives 9.
		/// </summary>
		public int	GetBufSize()
		{
			int		_retSize	=	0;
			_retSize	+=	8;	//	slotId
			_retSize	+=	1;	//	isKicked
			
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
			slotId	=	_buf.getLong();
			// Any non-zero byte decodes as kicked. PutUnzipBuf only writes 0x01 or 0x00, so values
			// written here come back the same.
			isKicked	=	( (_buf.get() == 0x00) ? false : true );
		}
		
		public	void			PutUnzipBuf(ALProtocolBuf _buf)
		{
			_buf.putLong(slotId);
			_buf.put( ( (isKicked == true) ? (byte) 0x01 : (byte) 0x00 ) );
		}
		
		public	byte[]	makeFullPackage()
		{
			int		_buf_size	=	GetBufSize()	+	2;	//	协议头
			ALProtocolBuf	_buf	=	ALProtocolBuf.allocate(_buf_size);
			_buf.put( (byte)0x08 );	//大指令
			_buf.put( (byte)0x23 );	//小指令
			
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
			_recBuf.put( (byte)0x23 );	//小指令
			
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
