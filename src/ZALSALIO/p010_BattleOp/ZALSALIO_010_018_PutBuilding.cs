
/*
 * Records a building placement for a group at a battle tick, holding the building actor id and x/y
 * coordinates. The 28-byte body is written and read in one fixed field order. Full packages put
 * the order bytes 10 and 18 in front of it, while makePackage and readPackage handle the bare
 * body.
 */
namespace ZALSALIO.p010_BattleOp
{
public class ZALSALIO_010_018_PutBuilding : PelneVia._IALProtocolStructure
{
	private int groupId;
	private long opBattleTickTime;
	private long buildingActorId;
	private int putX;
	private int putY;

	public ZALSALIO_010_018_PutBuilding()
	{
		this.groupId=0;
		this.opBattleTickTime=0;
		this.buildingActorId=0;
		this.putX=0;
		this.putY=0;
	}

	public byte getMainOrder()
	{
		return 10;
	}

	public byte getSubOrder()
	{
		return 18;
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

	public long getBuildingActorId()
	{
		return this.buildingActorId;
	}

	public void setBuildingActorId( long _buildingActorId )
	{
		this.buildingActorId=_buildingActorId;
	}

	public int getPutX()
	{
		return this.putX;
	}

	public void setPutX( int _putX )
	{
		this.putX=_putX;
	}

	public int getPutY()
	{
		return this.putY;
	}

	public void setPutY( int _putY )
	{
		this.putY=_putY;
	}

	public int GetBufSize()
	{
		// groupId 4 + opBattleTickTime 8 + buildingActorId 8 + putX 4 + putY 4 = 28.
		int iSize=28;
		return iSize;
	}

	public int GetFullPackBufSize()
	{
		// The 28-byte body plus the two order bytes.
		int iSize=30;
		return iSize;
	}

	public void ReadUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		// Must stay in step with PutUnzipBuf. Both coordinates are ints, so swapping putX and putY
		// on one side only would exchange them without any error.
		this.groupId=_buf.getInt();
		this.opBattleTickTime=_buf.getLong();
		this.buildingActorId=_buf.getLong();
		this.putX=_buf.getInt();
		this.putY=_buf.getInt();
	}

	public void PutUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		_buf.putInt( this.groupId );
		_buf.putLong( this.opBattleTickTime );
		_buf.putLong( this.buildingActorId );
		_buf.putInt( this.putX );
		_buf.putInt( this.putY );
	}
	public byte[] makeFullPackage()
	{
		// Allocates 30 bytes, with the order bytes 10 and 18 first and the body after them.
		int iSize=GetBufSize()+2;
		PelneVia.ALProtocolBuf c_aloStander=PelneVia.ALProtocolBuf.allocate(iSize);
		c_aloStander.put(this.getMainOrder());
		c_aloStander.put(this.getSubOrder());
		PutUnzipBuf(c_aloStander);
		return c_aloStander.getBuf();
	}

	public void makeFullPackage( PelneVia.ALProtocolBuf _recBuf )
	{
		// Returns without writing anything when no buffer is given.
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
		// Reads groupId as the first field, so it pairs with makePackage output rather than the
		// order-prefixed output of makeFullPackage.
		PelneVia.ALProtocolBuf buf=new PelneVia.ALProtocolBuf(_buf);
		ReadUnzipBuf(buf);
	}

	public void readPackage( PelneVia.ALProtocolBuf _buf )
	{
		ReadUnzipBuf(_buf);
	}

}
}
