/*
 * Base guild data shared by the guild info types: the name, icon and national-icon reference rows,
 * the manifesto, the required join grade and the join review type. Both constructors also build
 * two fixed lists: every join-limit value, and the grade rows allowed as join conditions from
 * general config. The get-last and get-next methods use these lists to step cyclically through the
 * settings. The setGuildBase overloads refresh the plain fields, but not the lists, and the setNew
 * methods report whether a value actually changed.
 */
using System.Collections.Generic;

public class WCGuildBaseInfo
{
    protected string                    _m_sName;
    /// <summary>
    /// Null when the icon id has no reference row. The _m_iIcon texture is then null too.
    /// </summary>
    protected WCGGuildIconRefObj        _m_lIconRef;
    protected string                    _m_sManifesto;
    protected WCGNationalIconRefObj     _m_lNationalIconRef;
    protected long                      _m_lJoinGradeId;
    protected EWCGGuildJoinLimit        _m_eReviewType;
    
    protected WCGGTextureIndex          _m_iIcon;
    protected WCGGSpriteIndex           _m_iNationalIcon;
    /// <summary>
    /// Every value of EWCGGuildJoinLimit, stepped through cyclically by getLastJoinLimit and
    /// getNextJoinLimit.
    /// </summary>
    protected List<EWCGGuildJoinLimit>  _m_lJoinLimitList;
    /// <summary>
    /// Grade rows allowed as join conditions, in config order. An id with no row adds a null entry.
    /// </summary>
    protected List<WCGGradesRefObj>     _m_lJoinConditionList;

    public WCGuildBaseInfo(string _name, long _iconId, string _manifesto, long _nationalId, long _joinGradeId, int _reviewType)
    {
        _m_sName            = _name;
        _setIcon(_iconId);
        _setNationalIcon(_nationalId);
        _m_sManifesto       = _manifesto;
        _m_lJoinGradeId     = _joinGradeId;
        _m_eReviewType      = (EWCGGuildJoinLimit)_reviewType;

        _m_lJoinLimitList   = new List<EWCGGuildJoinLimit>();
        // Enum.GetValues returns the values sorted by their numeric value, which sets the cycling
        // order.
        foreach (EWCGGuildJoinLimit limitType in System.Enum.GetValues(typeof(EWCGGuildJoinLimit)))
        {
            _m_lJoinLimitList.Add(limitType);
        }
        _m_lJoinConditionList   = new List<WCGGradesRefObj>();
        List<long> gradesList   = WCGSingleton<WCGRefCoreMgr>.instance.general.guild_join_condition_list;
        for(int i = 0; i < gradesList.Count; ++i )
        {
            _m_lJoinConditionList.Add(WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(gradesList[i]));
        }
    }

    /// <summary>
    /// Same setup as the first constructor, but it reads the fields from an OBLANOR_GuildBaseInfo.
    /// </summary>
    public WCGuildBaseInfo(Common.OBLANOR_GuildBaseInfo _guildBaseInfo)
    {
        _m_sName            = _guildBaseInfo.getGuildName();
        _setIcon(_guildBaseInfo.getGuildIcon());
        _setNationalIcon(_guildBaseInfo.getNational());
        _m_sManifesto       = _guildBaseInfo.getManifesto();
        _m_lJoinGradeId     = _guildBaseInfo.getJoinGrades();
        _m_eReviewType      = (EWCGGuildJoinLimit)_guildBaseInfo.getJoinLimit();
        _m_lJoinLimitList   = new List<EWCGGuildJoinLimit>();
        foreach (EWCGGuildJoinLimit limitType in System.Enum.GetValues(typeof(EWCGGuildJoinLimit)))
        {
            _m_lJoinLimitList.Add(limitType);
        }
        _m_lJoinConditionList   = new List<WCGGradesRefObj>();
        List<long> gradesList   = WCGSingleton<WCGRefCoreMgr>.instance.general.guild_join_condition_list;
        for (int i = 0; i < gradesList.Count; ++i)
        {
            _m_lJoinConditionList.Add(WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(gradesList[i]));
        }
    }

    public string                   name        { get { return _m_sName; } }
    public WCGGTextureIndex         icon        { get { return _m_iIcon; } }
    public WCGGSpriteIndex          nationalIcon{ get { return _m_iNationalIcon; } }
    public WCGGuildIconRefObj       guildIconRef{ get { return _m_lIconRef; } }
    public WCGNationalIconRefObj    guildNationalIconRef { get { return _m_lNationalIconRef; } }
    /// <summary>
    /// A null, empty or whitespace-only manifesto shows the translated default text instead.
    /// </summary>
    public string                   manifesto   {   get {   if (_m_sManifesto == null || string.Empty == _m_sManifesto.Trim())
                                                            {
                                                                return WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*guild_default_manifesto");
                                                            }
                                                            return _m_sManifesto;
                                                        }
                                                }
    /// <summary>
    /// Looked up on every access, so it always follows the current _m_lJoinGradeId.
    /// </summary>
    public WCGGradesRefObj  joinConditionGrade  { get { return WCGSingleton<WCGRefCoreMgr>.instance.gradesMap.getRef(_m_lJoinGradeId); } }
    public EWCGGuildJoinLimit  reviewType       { get { return _m_eReviewType; } }
    /// <summary>
    /// Refreshes only the fields. The join-limit and condition lists are left as they were built.
    /// </summary>
    public void setGuildBase(string _name, long _iconId, string _manifesto, long _nationalId, long _joinGradeId, int _reviewType)
    {
        _m_sName            = _name;
        _setIcon(_iconId);
        _setNationalIcon(_nationalId);
        _m_sManifesto       = _manifesto;
        _m_lJoinGradeId     = _joinGradeId;
        _m_eReviewType      = (EWCGGuildJoinLimit)_reviewType;
    }

    public void setGuildBase(Common.OBLANOR_GuildBaseInfo _guildBaseInfo)
    {
        // A null message is ignored and the current values are kept.
        if(_guildBaseInfo == null)
        {
            return;
        }
        _m_sName            = _guildBaseInfo.getGuildName();
        _setIcon(_guildBaseInfo.getGuildIcon());
        _setNationalIcon(_guildBaseInfo.getNational());
        _m_sManifesto       = _guildBaseInfo.getManifesto();
        _m_lJoinGradeId     = _guildBaseInfo.getJoinGrades();
        _m_eReviewType      = (EWCGGuildJoinLimit)_guildBaseInfo.getJoinLimit();
    }

    /// <summary>
    /// Clears both lists, and nothing here refills them. The constructors are the only place they
    /// are built.
    /// </summary>
    public virtual void reset()
    {
        _m_sName            = string.Empty;
        _setIcon(0);
        _setNationalIcon(0);
        _m_sManifesto       = string.Empty;
        _m_lJoinGradeId     = 0;
        _m_eReviewType      = EWCGGuildJoinLimit.NONE;
        _m_lJoinLimitList.Clear();
        _m_lJoinConditionList.Clear();
    }

    /// <summary>
    /// Looks up the icon row and takes its texture, or sets both to null when no row exists.
    /// </summary>
    private void _setIcon(long _iconId)
    {
        _m_lIconRef = WCGSingleton<WCGRefCoreMgr>.instance.guildIconMap.getRef(_iconId);
        _m_iIcon    = _m_lIconRef != null ? _m_lIconRef.texIcon : null;
    }

    private void _setNationalIcon(long _iconId)
    {
        _m_lNationalIconRef = WCGSingleton<WCGRefCoreMgr>.instance.nationalIconMap.getRef(_iconId);
        _m_iNationalIcon = _m_lNationalIconRef != null ? _m_lNationalIconRef.texIcon : null;
    }

    /// <summary>
    /// Returns false and keeps the name when it is unchanged. Otherwise it stores the new name and
    /// returns true.
    /// </summary>
    public bool setNewName(string _newName)
    {
        if(name.Equals(_newName))
        {
            return false;
        }
        _m_sName    = _newName;
        return true;
    }

    /// <summary>
    /// Compares against the current icon row's id, so true means a different icon was looked up and
    /// set.
    /// </summary>
    public bool setNewIcon(long _iconId)
    {
        if (_m_lIconRef.id == _iconId)
        {
            return false;
        }
        _setIcon(_iconId);
        return true;
    }

    public bool setNewNationalIcon(long _iconId)
    {
        if (_m_lNationalIconRef.id == _iconId)
        {
            return false;
        }
        _setNationalIcon(_iconId);
        return true;
    }

    /// <summary>
    /// Steps one back and wraps. Example with 3 values: from index 0 it returns index 2, and from 2
    /// it returns 1.
    /// </summary>
    public EWCGGuildJoinLimit getLastJoinLimit()
    {
        int index   = _m_lJoinLimitList.IndexOf(_m_eReviewType);
        if(index == 0)
        {
            index   = _m_lJoinLimitList.Count - 1;
        }
        else
        {
            index   -= 1;
        }
        return _m_lJoinLimitList[index];
    }

    /// <summary>
    /// Steps one forward and wraps: the last entry goes to index 0. A current value missing from
    /// the list gives index -1, and then the first entry.
    /// </summary>
    public EWCGGuildJoinLimit getNextJoinLimit()
    {
        int index = _m_lJoinLimitList.IndexOf(_m_eReviewType);
        if (index == _m_lJoinLimitList.Count - 1)
        {
            index = 0;
        }
        else
        {
            index += 1;
        }
        return _m_lJoinLimitList[index];
    }

    /// <summary>
    /// Finds the current grade by id in the condition list, then steps back with the same wrap rule
    /// as getLastJoinLimit.
    /// </summary>
    public WCGGradesRefObj getLastJoinCondition()
    {
        int index = _m_lJoinConditionList.FindIndex(gradeRef => gradeRef.id == _m_lJoinGradeId);
        if (index == 0)
        {
            index = _m_lJoinConditionList.Count - 1;
        }
        else
        {
            index -= 1;
        }
        return _m_lJoinConditionList[index];
    }

    /// <summary>
    /// Steps forward through the join conditions and wraps from the last to the first. When the
    /// current grade is not found, it returns the first condition.
    /// </summary>
    public WCGGradesRefObj getNextJoinCondition()
    {
        int index = _m_lJoinConditionList.FindIndex(gradeRef => gradeRef.id == _m_lJoinGradeId);
        if (index == _m_lJoinConditionList.Count - 1)
        {
            index = 0;
        }
        else
        {
            index += 1;
        }
        return _m_lJoinConditionList[index];
    }
}
