/*
 * Parses "relation:noticeType" into a relation bit value, via WCGResCommon.readRelationBitValue,
 * and an EWCGMiniMapNoticeType matched case-insensitively.
 */
using UnityEngine;
using System;

public class WCGEffectMiniMapNotice : _AWCGEffectInfo
{
	public int RelationType { get { return _m_eRelationType; } }
  public EWCGMiniMapNoticeType miniMapNoticeType { get { return _m_eMiniMapNoticeType; } }
  public override EWCGEffectType effectType { get { return EWCGEffectType.SHOW_MINIMAP_NOTICE; } }

  private int _m_eRelationType;
  private EWCGMiniMapNoticeType _m_eMiniMapNoticeType;

  public static WCGEffectMiniMapNotice readVariable(string _str)
  {
    WCGEffectMiniMapNotice effectShowMiniInfo = new WCGEffectMiniMapNotice();
    // Nothing is caught here. A missing colon makes strList[1] throw, and an unknown notice type
    // throws from Enum.Parse; both exceptions reach the caller.
    string[] strList = _str.Split(new char[] { ':' }, 2);
    effectShowMiniInfo._m_eRelationType = WCGResCommon.readRelationBitValue( strList[0]);
    effectShowMiniInfo._m_eMiniMapNoticeType = (EWCGMiniMapNoticeType)Enum.Parse(typeof(EWCGMiniMapNoticeType), strList[1], true);
    return effectShowMiniInfo;
  }
}
