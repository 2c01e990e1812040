/*
 * Groups the custom-battle slots that belong to one camp and looks them up by slot id or by team
 * member UID. Slots are accepted only through a camp-id check, and lookups skip null entries.
 */
using System.Collections.Generic;

public class LANRARIACustomBattleCampInfo {
    private int _m_iCampId;
    private List<WCGCustomBattleSlotInfo> _m_lSlotList;

    public LANRARIACustomBattleCampInfo(int _campId) {
        _m_iCampId = _campId;
        _m_lSlotList = new List<WCGCustomBattleSlotInfo>();
    }

    public int campId {
        get {
            return _m_iCampId;
        }
    }

    public List<WCGCustomBattleSlotInfo> SlotList {
        get {
            return _m_lSlotList;
        }
    }

    public WCGCustomBattleSlotInfo this[int index] {
        get { return _m_lSlotList[index]; }
    }

    public int teamAmount {
        get {
            return _m_lSlotList.Count;
        }
    }

    public void addSlotInfo(WCGCustomBattleSlotInfo _slot) {
        // A slot with another camp id is dropped without notice, so a camp gathers only its own
        // slots this way; SlotList still exposes the live list.
        if(_m_iCampId != _slot.CampId) {
            return;
        }
        _m_lSlotList.Add(_slot);
    }

    public WCGCustomBattleSlotInfo getSlotInfo(int _slotId) {
        WCGCustomBattleSlotInfo _slotInfo = null;
        for(int i = 0; i < _m_lSlotList.Count; i++) {
            _slotInfo = _m_lSlotList[i];
            if(_slotInfo == null) {
                continue;
            }
            if(_slotInfo.SlotId == _slotId) {
                return _slotInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns true on the first slot whose team member has the UID; slots without a member are
    /// skipped.
    /// </summary>
    public bool checkCampPlayer(long _uid) {
        WCGCustomBattleSlotInfo _slotInfo = null;
        for(int i = 0; i < _m_lSlotList.Count; i++) {
            _slotInfo = _m_lSlotList[i];
            if(_slotInfo == null || _slotInfo.TeamMemberInfo == null) {
                continue;
            }
            if(_slotInfo.TeamMemberInfo.UID == _uid) {
                return true;
            }
        }
        return false;
    }
}
