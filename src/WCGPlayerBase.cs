/*
 * Stores a player's uid, level, name, rank values, icon and icon frame. Icon and frame ids are
 * resolved to display objects whenever they are set. The icon goes through the icon table and
 * falls back to the local player's default icon; the frame goes through the frame manager.
 * setNewName and setNewIcon report whether anything changed.
 */
using Common;
using UnityEngine;

public class WCGPlayerBase
{
    /**
     * 基本信息
     */

    // UID
    protected long _m_lUid;
    // 等级
    protected int _m_iLevel;
    // 姓名
    protected string _m_sName;
    // 头像
    protected long _m_lIconId;
    // 头像框
    protected WCGIconBgk _m_iIconBgk;
    /// <summary>
    /// The raw frame id is kept beside the resolved frame object _m_iIconBgk.
    /// </summary>
    protected long _m_lIconBgkId;
    // 头像材质
    protected WCGGTextureIndex _m_tiTexIdex;
    // 军阶
    protected int _m_iGradeId;
    // 排位分
    protected int _m_iStarHoner;
    // 传奇积分
    protected int _m_iLegeondScore;

    public WCGPlayerBase(long _uid, int _level, string _name, long _iconId, int _gradeId, int _starHoner, int _legeondScore, long _iconBgkId)
    {
        _m_lUid = _uid;
        _m_iLevel = _level;
        _m_sName = _name;
        _setIcon(_iconId);
        _m_iGradeId = _gradeId;
        _m_iStarHoner = _starHoner;
        _m_iLegeondScore = _legeondScore;
        _m_lIconBgkId = _iconBgkId;
        _m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_iconBgkId, true);
    }

    /** 后去UID */
    public long uId { get { return _m_lUid; } }

    /** 等级 */
    public int level { get { return _m_iLevel; } }

    /** 名字 */
    public string name { get { return _m_sName; } }

    /** 头像 */
    public WCGGTextureIndex icon { get { return _m_tiTexIdex; } }

    /** 军阶 */
    public int gradeId { get { return _m_iGradeId; } }

    /** 排位分 */
    public int starHoner { get { return _m_iStarHoner; } }

    /** 传奇积分 */
    public int legeondScore { get { return _m_iLegeondScore; } }

    public WCGIconBgk iconBgk { get { return _m_iIconBgk; } }

    /// <summary>
    /// Replaces every field and always re-resolves icon and frame, unlike setNewIcon, which skips
    /// an unchanged id.
    /// </summary>
    public void setBaseInfo(long _uid, int _level, string _name, long _iconId,
                            int _gradeId, int _starHoner, int _legeondScore, long _iconBgkId)
    {
        _m_lUid = _uid;
        _m_iLevel = _level;
        _m_sName = _name;
        _setIcon(_iconId);
        _m_iGradeId = _gradeId;
        _m_iStarHoner = _starHoner;
        _m_iLegeondScore = _legeondScore;
        _m_lIconBgkId = _iconBgkId;
        _m_iIconBgk = WCGSingleton<WCGIconBgkMgr>.instance.getIconBgk(_iconBgkId, true);
    }

    /** 根据 iconId 设置头像 */
    protected void _setIcon(long _iconId)
    {
        _m_lIconId = _iconId;
        WCGPlayerIconRefObj playerIconData = WCGSingleton<WCGRefCoreMgr>.instance.playerIconMap.getRef(_m_lIconId);
        // An icon id with no table entry falls back to the local player's default icon.
        _m_tiTexIdex = (playerIconData != null) ? playerIconData.texIcon : WCGSingleton<WCGPlayerMgr>.instance.playerInfo.defaultIcon;
    }

    /** 设置名字 */
    public bool setNewName(string _newName)
    {
        // When the names are equal it returns false and leaves the name as is.
        if (name.Equals(_newName))
        {
            return false;
        }
        _m_sName = _newName;
        return true;
    }

    /** 设置头像 */
    public bool setNewIcon(long _iconId)
    {
        // Only the raw id is compared; the texture is re-resolved only for a different id.
        if (_m_lIconId == _iconId)
        {
            return false;
        }
        _setIcon(_iconId);
        return true;
    }
}
