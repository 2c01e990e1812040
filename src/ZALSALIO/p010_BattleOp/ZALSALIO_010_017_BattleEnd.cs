/*
 * Carries the end-of-battle result, made of winning and surrendering group id lists plus nested
 * team statistics and camp records, each camp holding its own groups. The body is four sections in
 * fixed order, each led by a 16-bit count. Plain ints follow the count directly, while each nested
 * record is preceded by a 4-byte length so the reader can reposition after it. GetBufSize must
 * mirror PutUnzipBuf exactly, because makePackage sizes its buffer from it.
 */
using System;
using System.Collections.Generic;

namespace ZALSALIO.p010_BattleOp
{
public class ZALSALIO_010_017_BattleEnd : PelneVia._IALProtocolStructure
{
	private List<int> winGroupIds;
	private List<Common.ZALSALIO_Stastics_TeamDataItem> teamStastics;
	private List<ZALSALIO_010_017_Inter_Camp> campList;
	private List<int> surrenderGroupIds;

	public ZALSALIO_010_017_BattleEnd()
	{
		this.winGroupIds=new List<int>();
		this.teamStastics=new List<Common.ZALSALIO_Stastics_TeamDataItem>();
		this.campList=new List<ZALSALIO_010_017_Inter_Camp>();
		this.surrenderGroupIds=new List<int>();
	}

	public byte getMainOrder()
	{
		return 10;
	}

	public byte getSubOrder()
	{
		return 17;
	}

	/// <summary>
	/// Each getter here returns the live list, so entries changed through it are what gets
	/// serialized.
	/// </summary>
	public List<int> getWinGroupIds()
	{
		return this.winGroupIds;
	}

	public void addWinGroupIds( int _winGroupIds )
	{
		this.winGroupIds.Add( _winGroupIds );
	}

	public List<Common.ZALSALIO_Stastics_TeamDataItem> getTeamStastics()
	{
		return this.teamStastics;
	}

	public void addTeamStastics( Common.ZALSALIO_Stastics_TeamDataItem _teamStastics )
	{
		this.teamStastics.Add( _teamStastics );
	}

	public List<ZALSALIO_010_017_Inter_Camp> getCampList()
	{
		return this.campList;
	}

	public void addCampList( ZALSALIO_010_017_Inter_Camp _campList )
	{
		this.campList.Add( _campList );
	}

	public List<int> getSurrenderGroupIds()
	{
		return this.surrenderGroupIds;
	}

	public void addSurrenderGroupIds( int _surrenderGroupIds )
	{
		this.surrenderGroupIds.Add( _surrenderGroupIds );
	}

	public int GetBufSize()
	{
		int iSize=0;
		// Each section costs 2 count bytes, int lists add 4 per entry and nested records add a
		// 4-byte prefix plus their own size. Example: 2 win ids, no teams, one camp with one group
		// (58 bytes) and no surrenders give 10 + 2 + (2 + 62) + 2 = 78.
		iSize+=(2+this.winGroupIds.Count*4);
		iSize+=2;
		for( int i=0; i<this.teamStastics.Count; i++ )
		{
			iSize+=(4+this.teamStastics[i].GetBufSize());
		}
		iSize+=2;
		for( int i=0; i<this.campList.Count; i++ )
		{
			iSize+=(4+this.campList[i].GetBufSize());
		}
		iSize+=(2+this.surrenderGroupIds.Count*4);
		return iSize;
	}

	public int GetFullPackBufSize()
	{
		// The same sum as GetBufSize plus 2 for the order bytes 10 and 17, so the example there
		// gives 80.
		int iSize=2;
		iSize+=(2+this.winGroupIds.Count*4);
		iSize+=2;
		for( int i=0; i<this.teamStastics.Count; i++ )
		{
			iSize+=(4+this.teamStastics[i].GetBufSize());
		}
		iSize+=2;
		for( int i=0; i<this.campList.Count; i++ )
		{
			iSize+=(4+this.campList[i].GetBufSize());
		}
		iSize+=(2+this.surrenderGroupIds.Count*4);
		return iSize;
	}

	/// <summary>
	/// Entries are appended to the existing lists without clearing them, so reading into a used
	/// instance accumulates old and new entries.
	/// </summary>
	public void ReadUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		// Counts are signed shorts, and a zero or negative count makes its loop run no times.
		short winGroupIdsSize=_buf.getShort();
		for( int i=0; i<winGroupIdsSize; i++ )
		{
			int _winGroupIds=0;
			_winGroupIds=_buf.getInt();
			this.winGroupIds.Add( _winGroupIds );
		}
		short teamStasticsSize=_buf.getShort();
		for( int i=0; i<teamStasticsSize; i++ )
		{
			Common.ZALSALIO_Stastics_TeamDataItem _teamStastics=new Common.ZALSALIO_Stastics_TeamDataItem();
			int teamStasticsStSize=_buf.getInt();
			int teamStasticsCurPos=_buf.getCurPos();
			_teamStastics.ReadUnzipBuf(_buf);
			// Jumps to the recorded start plus the declared length, whatever the item's reader
			// actually consumed, so the next prefix or section is read from where the writer put
			// it.
			_buf.setPosition(teamStasticsCurPos+teamStasticsStSize);
			this.teamStastics.Add( _teamStastics );
		}
		short campListSize=_buf.getShort();
		for( int i=0; i<campListSize; i++ )
		{
			ZALSALIO_010_017_Inter_Camp _campList=new ZALSALIO_010_017_Inter_Camp();
			int campListStSize=_buf.getInt();
			int campListCurPos=_buf.getCurPos();
			_campList.ReadUnzipBuf(_buf);
			_buf.setPosition(campListCurPos+campListStSize);
			this.campList.Add( _campList );
		}
		short surrenderGroupIdsSize=_buf.getShort();
		for( int i=0; i<surrenderGroupIdsSize; i++ )
		{
			int _surrenderGroupIds=0;
			_surrenderGroupIds=_buf.getInt();
			this.surrenderGroupIds.Add( _surrenderGroupIds );
		}
	}

	public void PutUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		// The count is cast to short, so it only round-trips for lists of up to 32767 entries.
		_buf.putShort((short)this.winGroupIds.Count );
		for( int i=0; i<this.winGroupIds.Count; i++ )
		{
			_buf.putInt( this.winGroupIds[i] );
		}
		_buf.putShort((short)this.teamStastics.Count );
		for( int i=0; i<this.teamStastics.Count; i++ )
		{
			// This length prefix is what ReadUnzipBuf uses to reposition after each statistics
			// item.
			_buf.putInt( this.teamStastics[i].GetBufSize() );
			this.teamStastics[i].PutUnzipBuf( _buf );
		}
		_buf.putShort((short)this.campList.Count );
		for( int i=0; i<this.campList.Count; i++ )
		{
			_buf.putInt( this.campList[i].GetBufSize() );
			this.campList[i].PutUnzipBuf( _buf );
		}
		_buf.putShort((short)this.surrenderGroupIds.Count );
		for( int i=0; i<this.surrenderGroupIds.Count; i++ )
		{
			_buf.putInt( this.surrenderGroupIds[i] );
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
