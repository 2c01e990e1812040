/*
 * Defines four message bodies under main order 17, with sub orders 1 to 4. Three of them carry
 * only a 32-bit error code. The fourth carries a race value, a state int and three lists of actor
 * records. Each list is written as a 16-bit count followed, for each element, by an int length and
 * the element's own bytes, and the reader uses that length to move past each element. As in the
 * other message classes, GetBufSize must equal what PutUnzipBuf writes, since the make methods
 * allocate exactly that much, plus two header bytes for the full package.
 */
using System.Collections.Generic;

namespace OBLANOR.p017_CasualOp
{
//设置所有参加随机赛排队的队形信息
public class ZALSALIO_017_001_RetSetLineupInAll : PelneVia._IALProtocolStructure
{
    /// <summary>
    /// Starts at 0; the int set by the sender is copied to the wire unchanged, and no code here
    /// interprets its value.
    /// </summary>
    private int errCode;

    public ZALSALIO_017_001_RetSetLineupInAll()
    {
        errCode = 0;
    }

    public byte getMainOrder() { return 17; }
    public byte getSubOrder() { return 1; }
    public int getErrCode() { return errCode; }
    public void setErrCode(int _errCode) { errCode = _errCode; }
    public int GetBufSize()
    {
        int buf_size = 0;
        // The error code is the whole body: 4 bytes, giving a 6-byte full package.
        buf_size += 4;
        return buf_size;
    }
    public int GetFullPackBufSize() { return GetBufSize() + 2; }
    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
        errCode = _buf.getInt();
    }
    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
        _buf.putInt(errCode);
    }
    public byte[] makeFullPackage()
    {
        int bufSize = GetBufSize() + 2;
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
        buf.put(getMainOrder());
        buf.put(getSubOrder());
        PutUnzipBuf(buf);
        return buf.getBuf();
    }
    public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
    {
        if (null == _recBuf)
            return;
        _recBuf.put(getMainOrder());
        _recBuf.put(getSubOrder());
        PutUnzipBuf(_recBuf);
    }
    public byte[] makePackage()
    {
        int bufSize = GetBufSize();
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
        PutUnzipBuf(buf);
        return buf.getBuf();
    }
    public void readPackage(byte[] _buf)
    {
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
        ReadUnzipBuf(buf);
    }
    public void readPackage(PelneVia.ALProtocolBuf _buf)
    {
        ReadUnzipBuf(_buf);
    }
};
//设置库内参加随机赛排队的队形信息
public class ZALSALIO_017_002_RetSetLineupInOwned : PelneVia._IALProtocolStructure
{
    private int errCode;

    public ZALSALIO_017_002_RetSetLineupInOwned()
    {
        errCode = 0;
    }

    public byte getMainOrder() { return 17; }
    /// <summary>
    /// Same number as the sub order of the lineup message that carries a config id; the body is the
    /// same 4-byte code as sub order 1.
    /// </summary>
    public byte getSubOrder() { return 2; }
    public int getErrCode() { return errCode; }
    public void setErrCode(int _errCode) { errCode = _errCode; }
    public int GetBufSize()
    {
        int buf_size = 0;
        buf_size += 4;
        return buf_size;
    }
    public int GetFullPackBufSize() { return GetBufSize() + 2; }
    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
        errCode = _buf.getInt();
    }
    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
        _buf.putInt(errCode);
    }
    public byte[] makeFullPackage()
    {
        int bufSize = GetBufSize() + 2;
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
        buf.put(getMainOrder());
        buf.put(getSubOrder());
        PutUnzipBuf(buf);
        return buf.getBuf();
    }
    public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
    {
        if (null == _recBuf)
            return;
        _recBuf.put(getMainOrder());
        _recBuf.put(getSubOrder());
        PutUnzipBuf(_recBuf);
    }
    public byte[] makePackage()
    {
        int bufSize = GetBufSize();
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
        PutUnzipBuf(buf);
        return buf.getBuf();
    }
    public void readPackage(byte[] _buf)
    {
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
        ReadUnzipBuf(buf);
    }
    public void readPackage(PelneVia.ALProtocolBuf _buf)
    {
        ReadUnzipBuf(_buf);
    }
};
//请求卡片分类选择树状态返回信息
public class ZALSALIO_017_003_RetQueryCardChoices : PelneVia._IALProtocolStructure
{
    /// <summary>
    /// The fields are listed in wire order, and GetBufSize, ReadUnzipBuf and PutUnzipBuf all walk
    /// them in that same sequence, so moving one field means changing all three methods.
    /// </summary>
    private long selectedRace;
    private List<Common.Common_ActorInfo> pendingSelectItems;
    private int curState;
    private List<Common.Common_ActorInfo> selectedCards;
    private List<Common.Common_ActorInfo> selectedHeroes;

    public ZALSALIO_017_003_RetQueryCardChoices()
    {
        selectedRace = 0;
        // The lists start empty and only grow, through the add methods or ReadUnzipBuf; none of
        // the code here removes entries.
        pendingSelectItems = new List<Common.Common_ActorInfo>();
        curState = 0;
        selectedCards = new List<Common.Common_ActorInfo>();
        selectedHeroes = new List<Common.Common_ActorInfo>();
    }

    public byte getMainOrder() { return 17; }
    public byte getSubOrder() { return 3; }
    public long getSelectedRace() { return selectedRace; }
    public void setSelectedRace(long _selectedRace) { selectedRace = _selectedRace; }
    /// <summary>
    /// Returns the live list rather than a copy, so changes a caller makes to it are what later
    /// gets serialized.
    /// </summary>
    public List<Common.Common_ActorInfo> getPendingSelectItems() { return pendingSelectItems; }
    public void addPendingSelectItems(Common.Common_ActorInfo _pendingSelectItems) { pendingSelectItems.Add(_pendingSelectItems); }
    public int getCurState() { return curState; }
    public void setCurState(int _curState) { curState = _curState; }
    public List<Common.Common_ActorInfo> getSelectedCards() { return selectedCards; }
    public void addSelectedCards(Common.Common_ActorInfo _selectedCards) { selectedCards.Add(_selectedCards); }
    public List<Common.Common_ActorInfo> getSelectedHeroes() { return selectedHeroes; }
    public void addSelectedHeroes(Common.Common_ActorInfo _selectedHeroes) { selectedHeroes.Add(_selectedHeroes); }
    public int GetBufSize()
    {
        // The fixed part is 8 for the race, 2 for each of the three counts and 4 for the state,
        // which comes to 18 bytes with all lists empty. Each element adds its own size plus 4 for
        // its length prefix. For example, one pending item of 10 bytes gives 32, and a full
        // package of 34.
        int buf_size = 0;
        buf_size += 8;
        buf_size += 2;
        for (int pendingSelectItemsI = 0; pendingSelectItemsI < pendingSelectItems.Count; pendingSelectItemsI++)
        {
            buf_size += 4 + pendingSelectItems[pendingSelectItemsI].GetBufSize();
        };
        // This 4 is the curState int; it sits between the first and second lists to match the
        // write order, not at the end.
        buf_size += 4;
        buf_size += 2;
        for (int selectedCardsI = 0; selectedCardsI < selectedCards.Count; selectedCardsI++)
        {
            buf_size += 4 + selectedCards[selectedCardsI].GetBufSize();
        };
        buf_size += 2;
        for (int selectedHeroesI = 0; selectedHeroesI < selectedHeroes.Count; selectedHeroesI++)
        {
            buf_size += 4 + selectedHeroes[selectedHeroesI].GetBufSize();
        };
        return buf_size;
    }
    public int GetFullPackBufSize() { return GetBufSize() + 2; }
    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
        selectedRace = _buf.getLong();
        // The count is a signed 16-bit value; the loop runs zero times for 0 or for any negative
        // count.
        short pendingSelectItemsSize = _buf.getShort();
        for (int pendingSelectItemsI = 0; pendingSelectItemsI < pendingSelectItemsSize; pendingSelectItemsI++)
        {
            // A fresh record is created for each element, so every list entry is a separate
            // object.
            Common.Common_ActorInfo data_pendingSelectItems = new Common.Common_ActorInfo();
            int data_pendingSelectItemsLength = _buf.getInt();
            int temp_pendingSelectItems = _buf.getCurPos();
            data_pendingSelectItems.ReadUnzipBuf(_buf);
            // Moving to start plus the prefixed length lets the next element begin at the right
            // offset, even when the record reader consumes fewer bytes than the sender wrote.
            _buf.setPosition(temp_pendingSelectItems + data_pendingSelectItemsLength);
            // Entries are appended after whatever the list already holds, so reading into an
            // instance that has items keeps the old ones ahead of the new.
            pendingSelectItems.Add(data_pendingSelectItems);
        };
        // The state int is read here, between the pending items and the selected cards, because
        // that is where PutUnzipBuf places it.
        curState = _buf.getInt();
        short selectedCardsSize = _buf.getShort();
        for (int selectedCardsI = 0; selectedCardsI < selectedCardsSize; selectedCardsI++)
        {
            Common.Common_ActorInfo data_selectedCards = new Common.Common_ActorInfo();
            int data_selectedCardsLength = _buf.getInt();
            int temp_selectedCards = _buf.getCurPos();
            data_selectedCards.ReadUnzipBuf(_buf);
            _buf.setPosition(temp_selectedCards + data_selectedCardsLength);
            selectedCards.Add(data_selectedCards);
        };
        // The hero list follows straight after the card list, marked only by its own count.
        short selectedHeroesSize = _buf.getShort();
        for (int selectedHeroesI = 0; selectedHeroesI < selectedHeroesSize; selectedHeroesI++)
        {
            Common.Common_ActorInfo data_selectedHeroes = new Common.Common_ActorInfo();
            int data_selectedHeroesLength = _buf.getInt();
            int temp_selectedHeroes = _buf.getCurPos();
            data_selectedHeroes.ReadUnzipBuf(_buf);
            _buf.setPosition(temp_selectedHeroes + data_selectedHeroesLength);
            selectedHeroes.Add(data_selectedHeroes);
        };
    }
    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
        _buf.putLong(selectedRace);
        // The count goes out as a short to match the 2 bytes GetBufSize reserves for it and the
        // getShort on the reading side.
        _buf.putShort((short)pendingSelectItems.Count);
        for (int pendingSelectItemsI = 0; pendingSelectItemsI < pendingSelectItems.Count; pendingSelectItemsI++)
        {
            // Each element's length prefix comes from its GetBufSize, which must equal what its
            // PutUnzipBuf writes, or the reader's jump will misplace the next element.
            _buf.putInt(pendingSelectItems[pendingSelectItemsI].GetBufSize());
            pendingSelectItems[pendingSelectItemsI].PutUnzipBuf(_buf);
        };
        _buf.putInt(curState);
        _buf.putShort((short)selectedCards.Count);
        for (int selectedCardsI = 0; selectedCardsI < selectedCards.Count; selectedCardsI++)
        {
            _buf.putInt(selectedCards[selectedCardsI].GetBufSize());
            selectedCards[selectedCardsI].PutUnzipBuf(_buf);
        };
        _buf.putShort((short)selectedHeroes.Count);
        for (int selectedHeroesI = 0; selectedHeroesI < selectedHeroes.Count; selectedHeroesI++)
        {
            _buf.putInt(selectedHeroes[selectedHeroesI].GetBufSize());
            selectedHeroes[selectedHeroesI].PutUnzipBuf(_buf);
        };
    }
    public byte[] makeFullPackage()
    {
        int bufSize = GetBufSize() + 2;
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
        buf.put(getMainOrder());
        buf.put(getSubOrder());
        PutUnzipBuf(buf);
        return buf.getBuf();
    }
    public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
    {
        if (null == _recBuf)
            return;
        _recBuf.put(getMainOrder());
        _recBuf.put(getSubOrder());
        PutUnzipBuf(_recBuf);
    }
    public byte[] makePackage()
    {
        // Allocates GetBufSize bytes with no header, so with all three lists empty the result is
        // the 18-byte fixed part.
        int bufSize = GetBufSize();
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
        PutUnzipBuf(buf);
        return buf.getBuf();
    }
    public void readPackage(byte[] _buf)
    {
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
        ReadUnzipBuf(buf);
    }
    public void readPackage(PelneVia.ALProtocolBuf _buf)
    {
        ReadUnzipBuf(_buf);
    }
};
//选择卡片操作结果返回信息
public class ZALSALIO_017_004_RetSelectCardChoices : PelneVia._IALProtocolStructure
{
    private int errCode;

    public ZALSALIO_017_004_RetSelectCardChoices()
    {
        errCode = 0;
    }

    public byte getMainOrder() { return 17; }
    /// <summary>
    /// Shares sub order 4 with the card-choice message that sends a single index.
    /// </summary>
    public byte getSubOrder() { return 4; }
    public int getErrCode() { return errCode; }
    public void setErrCode(int _errCode) { errCode = _errCode; }
    public int GetBufSize()
    {
        int buf_size = 0;
        buf_size += 4;
        return buf_size;
    }
    public int GetFullPackBufSize() { return GetBufSize() + 2; }
    public void ReadUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
        errCode = _buf.getInt();
    }
    public void PutUnzipBuf(PelneVia.ALProtocolBuf _buf)
    {
        // The whole body is this one int, so the full package is 6 bytes, as in sub orders 1 and
        // 2.
        _buf.putInt(errCode);
    }
    public byte[] makeFullPackage()
    {
        int bufSize = GetBufSize() + 2;
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
        buf.put(getMainOrder());
        buf.put(getSubOrder());
        PutUnzipBuf(buf);
        return buf.getBuf();
    }
    public void makeFullPackage(PelneVia.ALProtocolBuf _recBuf)
    {
        if (null == _recBuf)
            return;
        _recBuf.put(getMainOrder());
        _recBuf.put(getSubOrder());
        PutUnzipBuf(_recBuf);
    }
    public byte[] makePackage()
    {
        int bufSize = GetBufSize();
        PelneVia.ALProtocolBuf buf = PelneVia.ALProtocolBuf.allocate(bufSize);
        PutUnzipBuf(buf);
        return buf.getBuf();
    }
    public void readPackage(byte[] _buf)
    {
        PelneVia.ALProtocolBuf buf = new PelneVia.ALProtocolBuf(_buf);
        ReadUnzipBuf(buf);
    }
    public void readPackage(PelneVia.ALProtocolBuf _buf)
    {
        ReadUnzipBuf(_buf);
    }
};
}
