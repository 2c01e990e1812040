
/*
 * A fixed-size group record inside a camp: eight numeric fields written back to back, 44 bytes in
 * all, with no count or length of its own. Both of its order bytes are 0. The containing camp
 * writes each group with PutUnzipBuf behind its own length prefix, not as a full package.
 */
namespace ZALSALIO.p010_BattleOp
{
public class ZALSALIO_010_017_Inter_Group : PelneVia._IALProtocolStructure
{
	private int groupId;
	private long grades;
	private int starhoner;
	private long legendscore;
	private int score;
	private float MvpScore;
	private int isMVP;
	private long honorInfo;

	public ZALSALIO_010_017_Inter_Group()
	{
		this.groupId=0;
		this.grades=0;
		this.starhoner=0;
		this.legendscore=0;
		this.score=0;
		this.MvpScore=0;
		this.isMVP=0;
		this.honorInfo=0;
	}

	public byte getMainOrder()
	{
		return 0;
	}

	public byte getSubOrder()
	{
		return 0;
	}

	public int getGroupId()
	{
		return this.groupId;
	}

	public void setGroupId( int _groupId )
	{
		this.groupId=_groupId;
	}

	public long getGrades()
	{
		return this.grades;
	}

	public void setGrades( long _grades )
	{
		this.grades=_grades;
	}

	public int getStarhoner()
	{
		return this.starhoner;
	}

	public void setStarhoner( int _starhoner )
	{
		this.starhoner=_starhoner;
	}

	public long getLegendscore()
	{
		return this.legendscore;
	}

	public void setLegendscore( long _legendscore )
	{
		this.legendscore=_legendscore;
	}

	public int getScore()
	{
		return this.score;
	}

	public void setScore( int _score )
	{
		this.score=_score;
	}

	public float getMvpScore()
	{
		return this.MvpScore;
	}

	public void setMvpScore( float _MvpScore )
	{
		this.MvpScore=_MvpScore;
	}

	public int getIsMVP()
	{
		return this.isMVP;
	}

	public void setIsMVP( int _isMVP )
	{
		this.isMVP=_isMVP;
	}

	public long getHonorInfo()
	{
		return this.honorInfo;
	}

	public void setHonorInfo( long _honorInfo )
	{
		this.honorInfo=_honorInfo;
	}

	public int GetBufSize()
	{
		// The sum is groupId 4 + grades 8 + starhoner 4 + legendscore 8 + score 4 + MvpScore 4 +
		// isMVP 4 + honorInfo 8 = 44. The camp's 48 bytes per group rely on this value.
		int iSize=44;
		return iSize;
	}

	public int GetFullPackBufSize()
	{
		// The 44-byte body plus the two order bytes.
		int iSize=46;
		return iSize;
	}

	public void ReadUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		this.groupId=_buf.getInt();
		this.grades=_buf.getLong();
		this.starhoner=_buf.getInt();
		this.legendscore=_buf.getLong();
		this.score=_buf.getInt();
		// The float takes the 4 bytes counted in GetBufSize, and its place between score and isMVP
		// must match PutUnzipBuf.
		this.MvpScore=_buf.getFloat();
		this.isMVP=_buf.getInt();
		this.honorInfo=_buf.getLong();
	}

	/// <summary>
	/// Writes fields in the same order ReadUnzipBuf reads them. Adding a field means updating
	/// ReadUnzipBuf, GetBufSize, GetFullPackBufSize and the camp's 48-byte per-group constant
	/// together.
	/// </summary>
	public void PutUnzipBuf( PelneVia.ALProtocolBuf _buf )
	{
		_buf.putInt( this.groupId );
		_buf.putLong( this.grades );
		_buf.putInt( this.starhoner );
		_buf.putLong( this.legendscore );
		_buf.putInt( this.score );
		_buf.putFloat( this.MvpScore );
		_buf.putInt( this.isMVP );
		_buf.putLong( this.honorInfo );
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
		// A null buffer makes this a no-op.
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
