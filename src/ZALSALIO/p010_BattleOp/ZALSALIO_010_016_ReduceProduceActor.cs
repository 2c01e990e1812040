
/*
 * Holds one battle operation for a group at a given battle tick, with an actor id and a count, and
 * converts it to and from a fixed 24-byte layout. PutUnzipBuf and ReadUnzipBuf alone define the
 * field order, and the package methods wrap them. The full-package forms put the order bytes 10
 * and 16 in front of the body, while makePackage writes the body alone.
 */
namespace ZALSALIO.p010_BattleOp
{
public class ZALSALIO_010_016_ReduceProduceActor : PelneVia._IALProtocolStructure
{
	private int groupId;
	private long opBattleTickTime;
	private long actorId;
	private int num;

	public ZALSALIO_010_016_ReduceProduceActor()
	{
		this.groupId=0;
		this.opBattleTickTime=0;
		this.actorId=0;
		this.num=0;
	}

	public byte getMainOrder()
	{
		return 10;
	}

	public byte getSubOrder()
	{
		return 16;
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

	public long getActorId()
	{
		return this.actorId;
	}

	public void setActorId( long _actorId )
	{
		this.actorId=_actorId;
	}

	public int getNum()
	{
		return this.num;
	}

	public void setNum( int _num )
	{
		this.num=_num;
	}

	public int GetBufSize()
	{
		// Fixed body length: groupId 4 + opBattleTickTime 8 + actorId 8 + num 4 = 24 bytes, with
		// no counts or length prefixes.
		int iSize=24;
		return iSize;
	}

	public int GetFullPackBufSize()
	{
		// The 24-byte body plus the two single-byte order values that makeFullPackage writes
		// first.
		int iSize=26;
		return iSize;
	}

	public void ReadUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		// Reads in exactly the order PutUnzipBuf writes, so reordering only one side shifts every
		// later field.
		this.groupId=_buf.getInt();
		this.opBattleTickTime=_buf.getLong();
		this.actorId=_buf.getLong();
		this.num=_buf.getInt();
	}

	public void PutUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		_buf.putInt( this.groupId );
		_buf.putLong( this.opBattleTickTime );
		_buf.putLong( this.actorId );
		_buf.putInt( this.num );
	}
	public byte[] makeFullPackage()
	{
		// The 2 extra bytes hold the main and sub order ahead of the 24-byte body, giving a
		// 26-byte result.
		int iSize=GetBufSize()+2;
		PelneVia.ALProtocolBuf c_aloStander=PelneVia.ALProtocolBuf.allocate(iSize);
		c_aloStander.put(this.getMainOrder());
		c_aloStander.put(this.getSubOrder());
		PutUnzipBuf(c_aloStander);
		return c_aloStander.getBuf();
	}

	public void makeFullPackage( PelneVia.ALProtocolBuf _recBuf )
	{
		// A null buffer is skipped silently: nothing is written and no error is raised.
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
		PelneVia.ALProtocolBuf buf=new PelneVia.ALProtocolBuf(_buf);
		ReadUnzipBuf(buf);
	}

	public void readPackage( PelneVia.ALProtocolBuf _buf )
	{
		ReadUnzipBuf(_buf);
	}

}
}
