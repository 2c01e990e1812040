
/*
 * Carries a cancel-unlock-hero operation for a group at a battle tick, naming the hero actor. Its
 * 20-byte body has the same layout as the unlock and relive records. Only the sub order 22 in a
 * full package distinguishes it, since makePackage output carries no order bytes.
 */
namespace ZALSALIO.p010_BattleOp
{
public class ZALSALIO_010_022_CancelUnlockHero : PelneVia._IALProtocolStructure
{
	private int groupId;
	private long opBattleTickTime;
	private long heroActorId;

	public ZALSALIO_010_022_CancelUnlockHero()
	{
		this.groupId=0;
		this.opBattleTickTime=0;
		this.heroActorId=0;
	}

	public byte getMainOrder()
	{
		return 10;
	}

	public byte getSubOrder()
	{
		return 22;
	}

	public int getGroupId()
	{
		return this.groupId;
	}

	public void setGroupId( int _groupId )
	{
		this.groupId=_groupId;
	}

	public long getOpBattleTickTime()
	{
		return this.opBattleTickTime;
	}

	public void setOpBattleTickTime( long _opBattleTickTime )
	{
		this.opBattleTickTime=_opBattleTickTime;
	}

	public long getHeroActorId()
	{
		return this.heroActorId;
	}

	public void setHeroActorId( long _heroActorId )
	{
		this.heroActorId=_heroActorId;
	}

	public int GetBufSize()
	{
		// groupId 4 + opBattleTickTime 8 + heroActorId 8 = 20.
		int iSize=20;
		return iSize;
	}

	public int GetFullPackBufSize()
	{
		// The 20-byte body plus the two order bytes.
		int iSize=22;
		return iSize;
	}

	public void ReadUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		// Reads in the order PutUnzipBuf writes: the int group id, then the tick time, then the
		// hero actor id.
		this.groupId=_buf.getInt();
		this.opBattleTickTime=_buf.getLong();
		this.heroActorId=_buf.getLong();
	}

	public void PutUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		_buf.putInt( this.groupId );
		_buf.putLong( this.opBattleTickTime );
		_buf.putLong( this.heroActorId );
	}
	public byte[] makeFullPackage()
	{
		// Allocates 22 bytes, with the order bytes 10 and 22 ahead of the body.
		int iSize=GetBufSize()+2;
		PelneVia.ALProtocolBuf c_aloStander=PelneVia.ALProtocolBuf.allocate(iSize);
		c_aloStander.put(this.getMainOrder());
		c_aloStander.put(this.getSubOrder());
		PutUnzipBuf(c_aloStander);
		return c_aloStander.getBuf();
	}

	public void makeFullPackage( PelneVia.ALProtocolBuf _recBuf )
	{
		// Returns without writing when no buffer is given.
		if( _recBuf==null )
			return;
		_recBuf.put(this.getMainOrder());
		_recBuf.put(this.getSubOrder());
		PutUnzipBuf(_recBuf);
	}
	public byte[] makePackage()
	{
		int iSize=GetBufSize();
		PelneVia.ALProtocolBuf c_aloStander=PelneVia.ALProtocolBuf.allocate(iSize);
		PutUnzipBuf(c_aloStander);
		return c_aloStander.getBuf();
	}
	public void readPackage( byte[] _buf )
	{
		// Reads groupId as the first field, so it expects makePackage output, not a buffer that
		// starts with the two order bytes.
		PelneVia.ALProtocolBuf buf=new PelneVia.ALProtocolBuf(_buf);
		ReadUnzipBuf(buf);
	}

	public void readPackage( PelneVia.ALProtocolBuf _buf )
	{
		ReadUnzipBuf(_buf);
	}

}
}
