/*
 * Describes one camp in the battle-end result: a camp id, a score and a list of group records. It
 * is serialized as two ints and a 16-bit group count, followed by each group behind its own 4-byte
 * length prefix. BattleEnd writes camps through PutUnzipBuf, so the 0 and 0 order bytes appear
 * only when a camp builds a full package itself.
 */
using System;
using System.Collections.Generic;

namespace ZALSALIO.p010_BattleOp
{
public class ZALSALIO_010_017_Inter_Camp : PelneVia._IALProtocolStructure
{
	private int campID;
	private int score;
	private List<ZALSALIO_010_017_Inter_Group> groups;

	public ZALSALIO_010_017_Inter_Camp()
	{
		this.campID=0;
		this.score=0;
		this.groups=new List<ZALSALIO_010_017_Inter_Group>();
	}

	public byte getMainOrder()
	{
		return 0;
	}

	public byte getSubOrder()
	{
		return 0;
	}

	public int getCampID()
	{
		return this.campID;
	}

	public void setCampID( int _campID )
	{
		this.campID=_campID;
	}

	public int getScore()
	{
		return this.score;
	}

	public void setScore( int _score )
	{
		this.score=_score;
	}

	public List<ZALSALIO_010_017_Inter_Group> getGroups()
	{
		return this.groups;
	}

	public void addGroups( ZALSALIO_010_017_Inter_Group _groups )
	{
		this.groups.Add( _groups );
	}

	public int GetBufSize()
	{
		// The 8 bytes are campID and score. Each group costs 48 bytes, a 4-byte length prefix plus
		// the 44-byte group body, so this constant must follow any change to the group's
		// GetBufSize. Example: 3 groups give 8 + 2 + 144 = 154.
		int iSize=8;
		iSize+=(2+this.groups.Count*48);
		return iSize;
	}

	public int GetFullPackBufSize()
	{
		// GetBufSize plus the 2 order bytes, so 3 groups give 156.
		int iSize=10;
		iSize+=(2+this.groups.Count*48);
		return iSize;
	}

	public void ReadUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		this.campID=_buf.getInt();
		this.score=_buf.getInt();
		short groupsSize=_buf.getShort();
		for( int i=0; i<groupsSize; i++ )
		{
			ZALSALIO_010_017_Inter_Group _groups=new ZALSALIO_010_017_Inter_Group();
			int groupsStSize=_buf.getInt();
			int groupsCurPos=_buf.getCurPos();
			_groups.ReadUnzipBuf(_buf);
			// Moves to the end of the length-prefixed group regardless of how much the group
			// reader consumed, so the next prefix is read from the right place.
			_buf.setPosition(groupsCurPos+groupsStSize);
			this.groups.Add( _groups );
		}
	}

	public void PutUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		_buf.putInt( this.campID );
		_buf.putInt( this.score );
		// The group count is cast to a 16-bit short, matching the getShort that ReadUnzipBuf uses.
		_buf.putShort((short)this.groups.Count );
		for( int i=0; i<this.groups.Count; i++ )
		{
			_buf.putInt( this.groups[i].GetBufSize() );
			this.groups[i].PutUnzipBuf( _buf );
		}
	}
	public byte[] makeFullPackage()
	{
		int iSize=GetBufSize()+2;
		PelneVia.ALProtocolBuf c_aloStander=PelneVia.ALProtocolBuf.allocate(iSize);
		c_aloStander.put(this.getMainOrder());
		c_aloStander.put(this.getSubOrder());
		PutUnzipBuf(c_aloStander);
		return c_aloStander.getBuf();
	}

	public void makeFullPackage( PelneVia.ALProtocolBuf _recBuf )
	{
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
