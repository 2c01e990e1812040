/*
 * Holds one honor entry of a battle settlement, an honor type and a count, stored as two 4-byte
 * ints in that order. It serves as the element type of the honor list in the 010_036 battle
 * result. That result writes each entry after a 4-byte length equal to its GetBufSize of 8 and
 * reads it back through ReadUnzipBuf.
 */
using UnityEngine;
using PelneVia;
using Common;

namespace ZALSALIO.p010_BattleOp
{
	public class ZALSALIO_010_036_PlayerHonor: _IALProtocolStructure
	{
		/* 战斗结算类型 */
		private		int			battleSettlementHonorType		;
		/* 数量 */
		private		int			count			;
		
		public ZALSALIO_010_036_PlayerHonor()
		{
			battleSettlementHonorType		=	0			;
			count			=	0			;
		}

		/// <summary>
		/// Both order bytes are 0, so makeFullPackage gives a 10-byte block headed by 0, 0. The
		/// battle result list uses only the bare size, put and read methods.
		/// </summary>
		public byte	getMainOrder() { return 000; }
		public byte	getSubOrder()  { return 000; }
		
		/* 战斗结算类型 */
		public	int		getBattleSettlementHonorType()
		{
			return battleSettlementHonorType;
		}

		/* 战斗结算类型 */
		public	void	setBattleSettlementHonorType( int _battleSettlementHonorType )
		{
			battleSettlementHonorType	= _battleSettlementHonorType;
		}
		
		/* 数量 */
		public	int		getCount()
		{
			return count;
		}

		/* 数量 */
		public	void	setCount( int _count )
		{
			count	= _count;
		}
		
		/// <summary>
		/// 8 = two ints; the battle result counts 12 per honor, which is these 8 bytes plus their
		/// 4-byte length prefix.
		/// </summary>
		public	int	GetBufSize() 	{ int iBufSize = 8;			return iBufSize; }
		public	int	GetFullPackBufSize() 	{ int iBufSize = 10;			return iBufSize; }
			
		public void	ReadUnzipBuf( ALProtocolBuf _buf )
		{
			battleSettlementHonorType		= _buf.getInt();
			count		= _buf.getInt();
		}
		
		public void	PutUnzipBuf( ALProtocolBuf _buf )
		{
			_buf.putInt( battleSettlementHonorType );
			_buf.putInt( count );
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
