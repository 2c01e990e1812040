/*
 * Places a map remark of a given type at an integer X/Z position for one group and shows it on
 * screen. Do looks up the remark's reference data right away, then hands all display work to
 * WCGCommonActionMonoTask as a deferred action. The wire form is four ints, 16 bytes in all, in
 * group, X, Z, type order.
 */
using UnityEngine;

public class MiniMapRemarkCommand : _ABasicCommand
{
    private int _m_iGroupId;                        // groupid
    private int _m_iPosX;                           // posX
    private int _m_iPosZ;                           // posZ
    private EWCGMapRemark _m_eRemarkType;           // 标记类型

    public MiniMapRemarkCommand(long _startTimeMS, int _groupId, int _posX, int _posZ, EWCGMapRemark _remarkType)
        : base(_startTimeMS)
    {
        _m_iGroupId = _groupId;
        _m_iPosX = _posX;
        _m_iPosZ = _posZ;
        _m_eRemarkType = _remarkType;
    }

    public MiniMapRemarkCommand(long _startTimeMS, byte[] _buff) :
        base(_startTimeMS)
    {
        PelneVia.ALProtocolBuf _cmdBuff = new PelneVia.ALProtocolBuf(_buff);
        _m_iGroupId = _cmdBuff.getInt();
        _m_iPosX = _cmdBuff.getInt();
        _m_iPosZ = _cmdBuff.getInt();
        // The remark type travels as its underlying int, so both ends must share the same
        // EWCGMapRemark numbering.
        _m_eRemarkType = (EWCGMapRemark)_cmdBuff.getInt();
    }

    public override EWCGCommandType CommandType { get { return EWCGCommandType.MINIMAP_REMARK; } }

    public override void Do(WCGBattleMgr _mgr, long _timeLineMS)
    {
        // The enum value, widened to long, serves as the lookup key in battleRemarkMap. It is
        // captured by the lambda below; a null result only suppresses the prompt, not the minimap
        // marker.
        WCGBattleRemarkRefObj _battleReamrkRef = WCGSingleton<WCGRefCoreMgr>.instance.battleRemarkMap.getRef((long)_m_eRemarkType);
        WCGCommonActionMonoTask.dealAction(
            () =>
            {
                // 刷新战场信息
                _AWCGGStageBattle.instance.showMiniMapRemarkInfo(_m_iGroupId, new Vector3(_m_iPosX, 0, _m_iPosZ), _m_eRemarkType);

                // The prompt is lifted to the map's show-point height at that spot divided by 100,
                // while the minimap marker keeps y at 0.
                if (_battleReamrkRef != null)
                {
                    // 显示对应的汇报
                    WCGSingleton<WCGUseMark>.instance.showBattleRemarkPrompt(new Vector3(_m_iPosX, _mgr.Map.getShowPointHeight(_m_iPosX, _m_iPosZ) / 100, _m_iPosZ)
                        , _battleReamrkRef.icon, _m_eRemarkType);
                }
            });
    }

    public override byte[] toByteBuff()
    {
        PelneVia.ALProtocolBuf _cmdBuff = PelneVia.ALProtocolBuf.allocate(16);
        _cmdBuff.putInt(_m_iGroupId);
        _cmdBuff.putInt(_m_iPosX);
        _cmdBuff.putInt(_m_iPosZ);
        _cmdBuff.putInt((int)_m_eRemarkType);

        return _cmdBuff.getBuf();
    }
}
