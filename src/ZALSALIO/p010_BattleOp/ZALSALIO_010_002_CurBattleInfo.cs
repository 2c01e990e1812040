/*
 * Holds eight scalar values and ten lists of nested records, and converts them to and from the
 * ALProtocolBuf binary layout. PutUnzipBuf writes the scalars first in a fixed order. It then
 * writes each list as a short count followed by entries, each with an int length prefix and its
 * own bytes. GetBufSize predicts that byte count so makePackage and makeFullPackage can allocate a
 * buffer before PutUnzipBuf fills it. ReadUnzipBuf walks the same layout back, so field order and
 * types must stay identical across the write, read and both size methods.
 */
using System.Collections.Generic;
using PelneVia;
namespace ZALSALIO.p010_BattleOp
{
/// <summary>
/// Plain data holder. Callers fill it through the set and add methods and then serialize it, or
/// create an empty instance and call readPackage to populate it.
/// </summary>
public class ZALSALIO_010_002_CurBattleInfo : _IALProtocolStructure
{
	/// <summary>
	/// The eight scalars are written and read in declaration order. The six longs and two ints make
	/// up the fixed 56 bytes counted at the start of GetBufSize.
	/// </summary>
	private long curBattleTickTime;
	private long battleStartTickTime;
	/// <summary>
	/// battleSerialize and groupId are the only scalars written as 4-byte ints; every other scalar
	/// is an 8-byte long.
	/// </summary>
	private int battleSerialize;
	private long actorStartSerialize;
	private long buffStartSerialize;
	private long actionStartSerialize;
	private int groupId;
	private long randSeed;
	private List<ZALSALIO_010_002_Iner_ActorAIValueInfo> battleValueList;
	private List<ZALSALIO_010_002_Iner_Team> teamList;
	private List<ZALSALIO_010_002_Iner_Actor> actorList;
	/// <summary>
	/// Holds the same record type as actorList but is serialized as a separate list right after it,
	/// so the two keep their own counts on the wire.
	/// </summary>
	private List<ZALSALIO_010_002_Iner_Actor> needRemoveActorList;
	private List<ZALSALIO_010_002_Iner_Bullet> bulletInfoList;
	private List<ZALSALIO_010_002_Iner_BattleCommandInfo> serverCommandInfoList;
	/// <summary>
	/// Same element type as serverCommandInfoList; the two lists differ only in their position in
	/// the byte layout, with the server list written first.
	/// </summary>
	private List<ZALSALIO_010_002_Iner_BattleCommandInfo> battleCommandInfoList;
	private List<ZALSALIO_010_002_Iner_Area> areaInfoList;
	private List<ZALSALIO_010_002_Iner_MapField> mapFieldList;
	private List<ZALSALIO_010_002_Iner_Camp> campList;
	/// <summary>
	/// Every list starts empty rather than null, so the size and write loops can read Count
	/// immediately on a new instance.
	/// </summary>
	public ZALSALIO_010_002_CurBattleInfo ()
	{
		curBattleTickTime = 0L;
		battleStartTickTime = 0L;
		battleSerialize = 0;
		actorStartSerialize = 0L;
		buffStartSerialize = 0L;
		actionStartSerialize = 0L;
		groupId = 0;
		randSeed = 0L;
		battleValueList = new List<ZALSALIO_010_002_Iner_ActorAIValueInfo>();
		teamList = new List<ZALSALIO_010_002_Iner_Team>();
		actorList = new List<ZALSALIO_010_002_Iner_Actor>();
		needRemoveActorList = new List<ZALSALIO_010_002_Iner_Actor>();
		bulletInfoList = new List<ZALSALIO_010_002_Iner_Bullet>();
		serverCommandInfoList = new List<ZALSALIO_010_002_Iner_BattleCommandInfo>();
		battleCommandInfoList = new List<ZALSALIO_010_002_Iner_BattleCommandInfo>();
		areaInfoList = new List<ZALSALIO_010_002_Iner_Area>();
		mapFieldList = new List<ZALSALIO_010_002_Iner_MapField>();
		campList = new List<ZALSALIO_010_002_Iner_Camp>();
	}
	
	/// <summary>
	/// Both order methods return the constant 0; nothing else in this class reads them.
	/// </summary>
	public byte getMainOrder ()
	{
		return 0;
	}
	
	public byte getSubOrder ()
	{
		return 0;
	}
	
    public long getCurBattleTickTime()
    {
        return curBattleTickTime;
    }

    public void setCurBattleTickTime(long _curBattleTickTime)
    {
        curBattleTickTime = _curBattleTickTime;
    }
    public long getBattleStartTickTime()
    {
        return battleStartTickTime;
    }

    public void setBattleStartTickTime(long _battleStartTickTime)
    {
        battleStartTickTime = _battleStartTickTime;
    }
    public int getBattleSerialize()
    {
        return battleSerialize;
    }

    public void setBattleSerialize(int _battleSerialize)
    {
        battleSerialize = _battleSerialize;
    }
    public long getActorStartSerialize()
    {
        return actorStartSerialize;
    }

    public void setActorStartSerialize(long _actorStartSerialize)
    {
        actorStartSerialize = _actorStartSerialize;
    }
    public long getBuffStartSerialize()
    {
        return buffStartSerialize;
    }

    public void setBuffStartSerialize(long _buffStartSerialize)
    {
        buffStartSerialize = _buffStartSerialize;
    }
    public long getActionStartSerialize()
    {
        return actionStartSerialize;
    }

    public void setActionStartSerialize(long _actionStartSerialize)
    {
        actionStartSerialize = _actionStartSerialize;
    }
    public int getGroupId()
    {
        return groupId;
    }

    public void setGroupId(int _groupId)
    {
        groupId = _groupId;
    }
    public long getRandSeed()
    {
        return randSeed;
    }

    public void setRandSeed(long _randSeed)
    {
        randSeed = _randSeed;
    }
    /// <summary>
    /// Each list getter returns the live list, not a copy, so changes made through it are what
    /// GetBufSize and PutUnzipBuf later see.
    /// </summary>
    public List<ZALSALIO_010_002_Iner_ActorAIValueInfo> getBattleValueList()
    {
        return battleValueList;
    }

    /// <summary>
    /// The add methods append without checking for duplicates or null. A null entry would throw a
    /// NullReferenceException once GetBufSize or PutUnzipBuf calls a method on it.
    /// </summary>
    public void addBattleValueList(ZALSALIO_010_002_Iner_ActorAIValueInfo _battleValueList)
    {
        this.battleValueList.Add(_battleValueList);
    }
    public List<ZALSALIO_010_002_Iner_Team> getTeamList()
    {
        return teamList;
    }

    public void addTeamList(ZALSALIO_010_002_Iner_Team _teamList)
    {
        this.teamList.Add(_teamList);
    }
    public List<ZALSALIO_010_002_Iner_Actor> getActorList()
    {
        return actorList;
    }

    public void addActorList(ZALSALIO_010_002_Iner_Actor _actorList)
    {
        this.actorList.Add(_actorList);
    }
    public List<ZALSALIO_010_002_Iner_Actor> getNeedRemoveActorList()
    {
        return needRemoveActorList;
    }

    public void addNeedRemoveActorList(ZALSALIO_010_002_Iner_Actor _needRemoveActorList)
    {
        this.needRemoveActorList.Add(_needRemoveActorList);
    }
    public List<ZALSALIO_010_002_Iner_Bullet> getBulletInfoList()
    {
        return bulletInfoList;
    }

    public void addBulletInfoList(ZALSALIO_010_002_Iner_Bullet _bulletInfoList)
    {
        this.bulletInfoList.Add(_bulletInfoList);
    }
    public List<ZALSALIO_010_002_Iner_BattleCommandInfo> getServerCommandInfoList()
    {
        return serverCommandInfoList;
    }

    public void addServerCommandInfoList(ZALSALIO_010_002_Iner_BattleCommandInfo _serverCommandInfoList)
    {
        this.serverCommandInfoList.Add(_serverCommandInfoList);
    }
    public List<ZALSALIO_010_002_Iner_BattleCommandInfo> getBattleCommandInfoList()
    {
        return battleCommandInfoList;
    }

    public void addBattleCommandInfoList(ZALSALIO_010_002_Iner_BattleCommandInfo _battleCommandInfoList)
    {
        this.battleCommandInfoList.Add(_battleCommandInfoList);
    }
    public List<ZALSALIO_010_002_Iner_Area> getAreaInfoList()
    {
        return areaInfoList;
    }

    public void addAreaInfoList(ZALSALIO_010_002_Iner_Area _areaInfoList)
    {
        this.areaInfoList.Add(_areaInfoList);
    }
    public List<ZALSALIO_010_002_Iner_MapField> getMapFieldList()
    {
        return mapFieldList;
    }

    public void addMapFieldList(ZALSALIO_010_002_Iner_MapField _mapFieldList)
    {
        this.mapFieldList.Add(_mapFieldList);
    }
    public List<ZALSALIO_010_002_Iner_Camp> getCampList()
    {
        return campList;
    }

    public void addCampList(ZALSALIO_010_002_Iner_Camp _campList)
    {
        this.campList.Add(_campList);
    }
	/// <summary>
	/// Returns the body size without any header. With all ten lists empty it gives 56 + 10 × 2 =
	/// 76. Adding two battleValueList entries and one team whose own size is 20 gives 76 + 24 + 24
	/// = 124.
	/// </summary>
	public int GetBufSize ()
	{
		int result = 56;
		// battleValueList entries are counted as a flat 12 bytes each without asking the entry for
		// its size, unlike most other lists.
		result += 2 + battleValueList.Count * 12;
		// The 2 bytes cover the short count; each entry then adds its 4-byte length prefix plus
		// its own GetBufSize.
		result += 2;
		for (int i = 0; i < teamList.Count; i++) {
			result += 4 + teamList[i].GetBufSize();
		}
		result += 2;
		for (int j = 0; j < actorList.Count; j++) {
			result += 4 + actorList[j].GetBufSize();
		}
		result += 2;
		for (int k = 0; k < needRemoveActorList.Count; k++) {
			result += 4 + needRemoveActorList[k].GetBufSize();
		}
		result += 2;
		for (int l = 0; l < bulletInfoList.Count; l++) {
			result += 4 + bulletInfoList[l].GetBufSize();
		}
		result += 2;
		for (int m = 0; m < serverCommandInfoList.Count; m++) {
			result += 4 + serverCommandInfoList[m].GetBufSize();
		}
		result += 2;
		for (int n = 0; n < battleCommandInfoList.Count; n++) {
			result += 4 + battleCommandInfoList[n].GetBufSize();
		}
		// areaInfoList uses the same flat 12 bytes per entry as battleValueList, with no per-entry
		// size call.
		result += 2 + areaInfoList.Count * 12;
		result += 2;
		for (int num = 0; num < mapFieldList.Count; num++) {
			result += 4 + mapFieldList[num].GetBufSize();
		}
		result += 2;
		for (int num2 = 0; num2 < campList.Count; num2++) {
			result += 4 + campList[num2].GetBufSize();
		}
		// The total is computed in an int, so the caller receives whatever sum these additions
		// produce.
		return result;
	}

	/// <summary>
	/// Identical to GetBufSize except that it starts at 58. The extra 2 bytes are the two leading
	/// bytes makeFullPackage writes before the body, so an empty instance gives 78.
	/// </summary>
	public int GetFullPackBufSize ()
	{
		int result = 58;
		result += 2 + battleValueList.Count * 12;
		result += 2;
		for (int i = 0; i < teamList.Count; i++) {
			result += 4 + teamList[i].GetBufSize();
		}
		result += 2;
		for (int j = 0; j < actorList.Count; j++) {
			result += 4 + actorList[j].GetBufSize();
		}
		result += 2;
		for (int k = 0; k < needRemoveActorList.Count; k++) {
			result += 4 + needRemoveActorList[k].GetBufSize();
		}
		result += 2;
		for (int l = 0; l < bulletInfoList.Count; l++) {
			result += 4 + bulletInfoList[l].GetBufSize();
		}
		result += 2;
		for (int m = 0; m < serverCommandInfoList.Count; m++) {
			result += 4 + serverCommandInfoList[m].GetBufSize();
		}
		result += 2;
		for (int n = 0; n < battleCommandInfoList.Count; n++) {
			result += 4 + battleCommandInfoList[n].GetBufSize();
		}
		result += 2 + areaInfoList.Count * 12;
		result += 2;
		for (int num = 0; num < mapFieldList.Count; num++) {
			result += 4 + mapFieldList[num].GetBufSize();
		}
		result += 2;
		for (int num2 = 0; num2 < campList.Count; num2++) {
			result += 4 + campList[num2].GetBufSize();
		}
		return result;
	}

	/// <summary>
	/// Reads in exactly the order PutUnzipBuf writes and appends to the existing lists without
	/// clearing them. Reading into an already filled instance therefore accumulates entries, so a
	/// fresh instance should be used.
	/// </summary>
	public void ReadUnzipBuf (ALProtocolBuf _buf)
	{
		curBattleTickTime = _buf.getLong();
		battleStartTickTime = _buf.getLong();
		battleSerialize = _buf.getInt();
		actorStartSerialize = _buf.getLong();
		buffStartSerialize = _buf.getLong();
		actionStartSerialize = _buf.getLong();
		groupId = _buf.getInt();
		randSeed = _buf.getLong();
		// Each list count is read as a short. A negative value makes its loop run zero times,
		// leaving that list empty.
		short battleValueListSize = _buf.getShort();
		for (int i = 0; i < battleValueListSize; i++) {
			ZALSALIO_010_002_Iner_ActorAIValueInfo _value = new ZALSALIO_010_002_Iner_ActorAIValueInfo();
			// The length prefix and the position just after it are captured before the entry
			// parses itself.
			int tmpLength = _buf.getInt();
			int oldPos = _buf.getCurPos();
			_value.ReadUnzipBuf(_buf);
			// Seeking to the start position plus the prefixed length realigns the buffer whether
			// the entry consumed fewer or more bytes than its prefix declared. The next entry is
			// then always read from the right offset.
			_buf.setPosition(oldPos + tmpLength);
			battleValueList.Add(_value);
		}
		short teamListSize = _buf.getShort();
		for (int j = 0; j < teamListSize; j++) {
			ZALSALIO_010_002_Iner_Team _value2 = new ZALSALIO_010_002_Iner_Team();
			int tmpLength2 = _buf.getInt();
			int oldPos2 = _buf.getCurPos();
			_value2.ReadUnzipBuf(_buf);
			_buf.setPosition(oldPos2 + tmpLength2);
			teamList.Add(_value2);
		}
		short actorListSize = _buf.getShort();
		for (int k = 0; k < actorListSize; k++) {
			ZALSALIO_010_002_Iner_Actor _value3 = new ZALSALIO_010_002_Iner_Actor();
			int tmpLength3 = _buf.getInt();
			int oldPos3 = _buf.getCurPos();
			_value3.ReadUnzipBuf(_buf);
			_buf.setPosition(oldPos3 + tmpLength3);
			actorList.Add(_value3);
		}
		short needRemoveActorListSize = _buf.getShort();
		for (int l = 0; l < needRemoveActorListSize; l++) {
			ZALSALIO_010_002_Iner_Actor _value4 = new ZALSALIO_010_002_Iner_Actor();
			int tmpLength4 = _buf.getInt();
			int oldPos4 = _buf.getCurPos();
			_value4.ReadUnzipBuf(_buf);
			_buf.setPosition(oldPos4 + tmpLength4);
			needRemoveActorList.Add(_value4);
		}
		short bulletInfoListSize = _buf.getShort();
		for (int m = 0; m < bulletInfoListSize; m++) {
			ZALSALIO_010_002_Iner_Bullet _value5 = new ZALSALIO_010_002_Iner_Bullet();
			int tmpLength5 = _buf.getInt();
			int oldPos5 = _buf.getCurPos();
			_value5.ReadUnzipBuf(_buf);
			_buf.setPosition(oldPos5 + tmpLength5);
			bulletInfoList.Add(_value5);
		}
		short serverCommandInfoListSize = _buf.getShort();
		for (int n = 0; n < serverCommandInfoListSize; n++) {
			ZALSALIO_010_002_Iner_BattleCommandInfo _value6 = new ZALSALIO_010_002_Iner_BattleCommandInfo();
			int tmpLength6 = _buf.getInt();
			int oldPos6 = _buf.getCurPos();
			_value6.ReadUnzipBuf(_buf);
			_buf.setPosition(oldPos6 + tmpLength6);
			serverCommandInfoList.Add(_value6);
		}
		short battleCommandInfoListSize = _buf.getShort();
		for (int num = 0; num < battleCommandInfoListSize; num++) {
			ZALSALIO_010_002_Iner_BattleCommandInfo _value7 = new ZALSALIO_010_002_Iner_BattleCommandInfo();
			int tmpLength7 = _buf.getInt();
			int oldPos7 = _buf.getCurPos();
			_value7.ReadUnzipBuf(_buf);
			_buf.setPosition(oldPos7 + tmpLength7);
			battleCommandInfoList.Add(_value7);
		}
		short areaInfoListSize = _buf.getShort();
		for (int num2 = 0; num2 < areaInfoListSize; num2++) {
			ZALSALIO_010_002_Iner_Area _value8 = new ZALSALIO_010_002_Iner_Area();
			int tmpLength8 = _buf.getInt();
			int oldPos8 = _buf.getCurPos();
			_value8.ReadUnzipBuf(_buf);
			_buf.setPosition(oldPos8 + tmpLength8);
			areaInfoList.Add(_value8);
		}
		short mapFieldListSize = _buf.getShort();
		for (int num3 = 0; num3 < mapFieldListSize; num3++) {
			ZALSALIO_010_002_Iner_MapField _value9 = new ZALSALIO_010_002_Iner_MapField();
			int tmpLength9 = _buf.getInt();
			int oldPos9 = _buf.getCurPos();
			_value9.ReadUnzipBuf(_buf);
			_buf.setPosition(oldPos9 + tmpLength9);
			mapFieldList.Add(_value9);
		}
		short campListSize = _buf.getShort();
		for (int num4 = 0; num4 < campListSize; num4++) {
			ZALSALIO_010_002_Iner_Camp _value10 = new ZALSALIO_010_002_Iner_Camp();
			int tmpLength10 = _buf.getInt();
			int oldPos10 = _buf.getCurPos();
			_value10.ReadUnzipBuf(_buf);
			_buf.setPosition(oldPos10 + tmpLength10);
			campList.Add(_value10);
		}
	}

	/// <summary>
	/// Writes the same layout ReadUnzipBuf expects. The buffer must already have room for
	/// GetBufSize bytes past its current position.
	/// </summary>
	public void PutUnzipBuf (ALProtocolBuf _buf)
	{
		_buf.putLong(curBattleTickTime);
		_buf.putLong(battleStartTickTime);
		_buf.putInt(battleSerialize);
		_buf.putLong(actorStartSerialize);
		_buf.putLong(buffStartSerialize);
		_buf.putLong(actionStartSerialize);
		_buf.putInt(groupId);
		_buf.putLong(randSeed);
		// The count is cast to short, so a list with more than 32767 entries would wrap to a
		// different number on the wire while all entries are still written.
		_buf.putShort((short)battleValueList.Count);
		for (int i = 0; i < battleValueList.Count; i++) {
			// Each entry's GetBufSize is written as its length prefix just before its body. The
			// reader depends on that value to skip to the next entry, so it must match the bytes
			// PutUnzipBuf actually writes.
			_buf.putInt(battleValueList[i].GetBufSize());
			battleValueList[i].PutUnzipBuf(_buf);
		}
		_buf.putShort((short)teamList.Count);
		for (int j = 0; j < teamList.Count; j++) {
			_buf.putInt(teamList[j].GetBufSize());
			teamList[j].PutUnzipBuf(_buf);
		}
		_buf.putShort((short)actorList.Count);
		for (int k = 0; k < actorList.Count; k++) {
			_buf.putInt(actorList[k].GetBufSize());
			actorList[k].PutUnzipBuf(_buf);
		}
		_buf.putShort((short)needRemoveActorList.Count);
		for (int l = 0; l < needRemoveActorList.Count; l++) {
			_buf.putInt(needRemoveActorList[l].GetBufSize());
			needRemoveActorList[l].PutUnzipBuf(_buf);
		}
		_buf.putShort((short)bulletInfoList.Count);
		for (int m = 0; m < bulletInfoList.Count; m++) {
			_buf.putInt(bulletInfoList[m].GetBufSize());
			bulletInfoList[m].PutUnzipBuf(_buf);
		}
		_buf.putShort((short)serverCommandInfoList.Count);
		for (int n = 0; n < serverCommandInfoList.Count; n++) {
			_buf.putInt(serverCommandInfoList[n].GetBufSize());
			serverCommandInfoList[n].PutUnzipBuf(_buf);
		}
		_buf.putShort((short)battleCommandInfoList.Count);
		for (int num = 0; num < battleCommandInfoList.Count; num++) {
			_buf.putInt(battleCommandInfoList[num].GetBufSize());
			battleCommandInfoList[num].PutUnzipBuf(_buf);
		}
		_buf.putShort((short)areaInfoList.Count);
		for (int num2 = 0; num2 < areaInfoList.Count; num2++) {
			_buf.putInt(areaInfoList[num2].GetBufSize());
			areaInfoList[num2].PutUnzipBuf(_buf);
		}
		_buf.putShort((short)mapFieldList.Count);
		for (int num3 = 0; num3 < mapFieldList.Count; num3++) {
			_buf.putInt(mapFieldList[num3].GetBufSize());
			mapFieldList[num3].PutUnzipBuf(_buf);
		}
		_buf.putShort((short)campList.Count);
		for (int num4 = 0; num4 < campList.Count; num4++) {
			_buf.putInt(campList[num4].GetBufSize());
			campList[num4].PutUnzipBuf(_buf);
		}
	}

	/// <summary>
	/// Allocates GetBufSize plus 2 bytes, the same total GetFullPackBufSize reports, and returns
	/// the underlying array.
	/// </summary>
	public byte[] makeFullPackage ()
	{
		int size = GetBufSize() + 2;
		ALProtocolBuf buf = ALProtocolBuf.allocate(size);
		// Two zero bytes precede the body; ReadUnzipBuf does not consume them, so a reader must
		// skip them first.
		buf.put(0);
		buf.put(0);
		PutUnzipBuf(buf);
		return buf.getBuf();
	}

	/// <summary>
	/// Writes the two zero bytes and the body into a caller-supplied buffer. A null buffer is
	/// silently ignored and nothing is written.
	/// </summary>
	public void makeFullPackage (ALProtocolBuf _recBuf)
	{
		if (_recBuf != null) {
			_recBuf.put(0);
			_recBuf.put(0);
			PutUnzipBuf(_recBuf);
		}
	}

	/// <summary>
	/// Produces only the body, sized by GetBufSize, with no leading bytes. This is the form that
	/// readPackage parses directly.
	/// </summary>
	public byte[] makePackage ()
	{
		int size = GetBufSize();
		ALProtocolBuf buf = ALProtocolBuf.allocate(size);
		PutUnzipBuf(buf);
		return buf.getBuf();
	}

	/// <summary>
	/// Wraps the array and parses it with ReadUnzipBuf, which reads no header. Input must be laid
	/// out as makePackage writes it, not with makeFullPackage's two leading bytes.
	/// </summary>
	public void readPackage (byte[] _buf)
	{
		ALProtocolBuf buf = new ALProtocolBuf(_buf);
		ReadUnzipBuf(buf);
	}

	/// <summary>
	/// Parses from the buffer's current position and advances it. The caller must already have
	/// skipped any header bytes.
	/// </summary>
	public void readPackage (ALProtocolBuf _buf)
	{
		ReadUnzipBuf(_buf);
	}
}
}
