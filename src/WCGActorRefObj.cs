/// <summary>
/// Serializable reference-table row for one actor: raw configuration fields plus helpers that turn
/// enum values and text keys into localized strings. It also resolves per-level data by min_level
/// and looks up skins, and it holds a card-up table and quality row cached by initData. The skin
/// helpers only return results after addSkinRefInfo and addSkinPropertyRefInfo have filled the
/// private lists. getCardUpLevelRef only returns a value after initData has stored a non-null
/// table.
/// </summary>
[System.Serializable]
public class WCGActorRefObj : GarvaFen._IALBasicRefObj {
    public long id;
    public long raceId;
    public EWCGQuality quality;
    public EWCGMoveType move_type;
    public EWCGActorType actor_type;
    public EWCGActorEventType actor_event_type;
    public EWCGActorUnitType actor_unit_type;
    /// <summary>
    /// getActorSpeacialTypeDesc reads Count on this list, so the list must be non-null before that
    /// call.
    /// </summary>
    public System.Collections.Generic.List<EWCGActorSpecialType> special_type_list;
    public int special_type;
    public bool is_ground_building;
    public EWCGAttackType attack_type;
    public EWCGDefenseType defense_type;
    public WCGPropertyModifier property;
    public WCGTeamPropertyModifier team_property;
    public bool ignore_collide;
    public bool is_battle;
    public bool test_is_battle;
    public EWCGBattleTagType battle_tag_type;
    public long battle_tag_notice_buff_group_id;
    public bool kill_notification;
    public int width;
    public int length;
    public int view_range;
    public int weight;
    public int radius;
    public int patrol_radius;
    public int def_rang_show;
    public bool can_get;
    public int combine_chip_num;
    public bool always_hide_blood;
    public string name;
    public string introduce;
    public string details;
    public string card_info_location;
    public WCGGTextureIndex icon;
    public WCGGSpriteIndex small_icon;
    public WCGCommonAssetPathInfo body_texture;
    public WCGGSpriteIndex blood_icon;
    public float blood_length;
    public float blood_widgth;
    public EWCGActorLocation actor_location;
    public int recommend_condition;
    public long produce_id;
    public int blood_pos_y;
    public int operation_pos_y;
    public UnityEngine.Vector3 bullet_offset;
    public UnityEngine.Vector3 hit_offset;
    public int foot_height;
    public int head_height;
    public int center_height;
    public long birth_sfx_id;
    public long birth_delay_create_time_ms;
    public long seat_actor_id;
    public int seat_actor_level;
    public bool science_or_not;
    public int operation_priority;
    public long death_sfx_id;
    /// <summary>
    /// GetLevelInfo searches this list by min_level and reads Count on it, so it must be non-null.
    /// </summary>
    public System.Collections.Generic.List<WCGActorLevel> level_info;
    public EWCGOperationGridType operation_grid_type;
    public int attack_range;
    public float attack_interval;
    /// <summary>
    /// getAttackTargetTypeDesc reads Count on this list, so the list must be non-null before that
    /// call.
    /// </summary>
    public System.Collections.Generic.List<AttackTargetType> target_type_list;
    public long production_complete;
    public long appearance_sound;
    public long dead_sound;
    public EWCGHitMaterialType weapon_material_Type;
    public EWCGDefenseMaterialType body_material_Type;
    public long buildingtouch_sound;
    public float sfx_size;
    public bool should_be_statistics;
    public System.Collections.Generic.List<long> working_buf;
    public bool can_be_ai_use;
    public long card_up_id;
    public int statics_type;
    /// <summary>
    /// Set only through initData and stays null until then; getCardUpLevelRef relies on it.
    /// </summary>
    private WCGCardUpTableRefObj _m_trCardUpTableRef;
    private WCGActorQualityRefObj _m_qualityRef;
    public long card_unlock_sound;
    public long birth_sound;
    public float hit_max_x_rate;
    public float hit_min_x_rate;
    public float hit_max_hp_rate;
    public float hit_max_time_delay;
    public System.Collections.Generic.List<int> talent_show;
    public bool ignore_hit_chg_color;
    /// <summary>
    /// Private and filled only by addSkinPropertyRefInfo; it stays null until the first call with a
    /// non-null list.
    /// </summary>
    private System.Collections.Generic.List<WCGSkinPropertyRefObj> skin_property_list;
    private System.Collections.Generic.List<WCGSkinRefObj> skin_list;
    public float actor_camera_height;
    public EWCGMiniMapIconType minimap_icon_type;
    public bool minimap_fog_show;
    public WCGActorRefObj() {
    }

    /// <summary>
    /// Each entry becomes a key such as "&amp;*EWCGActorSpecialType-A", is translated, and is
    /// joined with "、". Entries A and B give "a、b", and an empty list gives "".
    /// </summary>
    public string getActorSpeacialTypeDesc() {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        string curStr = string.Empty;
        for (int i = 0; i < special_type_list.Count; i++) {
            curStr = string.Format("&*EWCGActorSpecialType-{0}", special_type_list[i].ToString());
            // The separator goes before every entry except the first, so the text has no leading
            // or trailing separator.
            if (i > 0) {
                builder.Append("、");
            }
            builder.Append(WCGSingleton<WCGTextTranslate>.instance.getLanguage(curStr));
        }
        return builder.ToString();
    }

    /// <summary>
    /// Same scheme with "&amp;*AttackTargetType-" keys joined by ";".
    /// </summary>
    public string getAttackTargetTypeDesc() {
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        string curStr = string.Empty;
        for (int i = 0; i < target_type_list.Count; i++) {
            curStr = string.Format("&*AttackTargetType-{0}", target_type_list[i].ToString());
            if (i > 0) {
                builder.Append(";");
            }
            builder.Append(WCGSingleton<WCGTextTranslate>.instance.getLanguage(curStr));
        }
        return builder.ToString();
    }
    public string getActorTypeName() {
        return WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("&*EWCGActorType-{0}", actor_type.ToString()));
    }
    public string getActorQuality() {
        return WCGSingleton<WCGTextTranslate>.instance.getLanguage(string.Format("&*EWCGQuality-{0}", quality.ToString()));
    }
    /// <summary>
    /// name holds a translation key, not display text.
    /// </summary>
    public string getName() {
        return WCGSingleton<WCGTextTranslate>.instance.getLanguage(name);
    }
    /// <summary>
    /// Reads the quality row from the quality map on every call rather than using the cached
    /// qualityRef. With no row it returns the plain translated name. Otherwise it wraps the name in
    /// a rich-text color tag whose value is "#" plus the converted color.
    /// </summary>
    public string getNameWithQualityColor() {
        string mesg = WCGSingleton<WCGTextTranslate>.instance.getLanguage(name);
        WCGActorQualityRefObj qualityRef = WCGSingleton<WCGRefCoreMgr>.instance.actorQualityMap.getRef((int)quality);
        if (qualityRef == null) {
            return mesg;
        }
        string str = "#" + WCGCommon.colorToString(qualityRef.color);
        mesg = string.Format("<color={0}>{1}</color>", str, mesg);
        return mesg;
    }
    /// <summary>
    /// Table key for this row is the actor id.
    /// </summary>
    public long _refId {
        get {
            return id;
        }
    }
    /// <summary>
    /// Linear scan that skips null entries and returns the first skin whose detal_id equals the
    /// argument. It returns null if nothing matches or nothing has been added yet.
    /// </summary>
    public WCGSkinRefObj getSkinInfo(long _skinPropertyID) {
        if (skin_list == null) {
            return null;
        }
        WCGSkinRefObj skinInfo;
        for (int i = 0; i < skin_list.Count; i++) {
            skinInfo = skin_list[i];
            if (skinInfo == null) {
                continue;
            }
            if (skinInfo.detal_id == _skinPropertyID) {
                return skinInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// Same scan as getSkinInfo but compares skin_id.
    /// </summary>
    public WCGSkinPropertyRefObj getSkinPropertyInfo(long _skinPropertyID) {
        if (skin_property_list == null) {
            return null;
        }
        WCGSkinPropertyRefObj skinPropertyInfo;
        for (int i = 0; i < skin_property_list.Count; i++) {
            skinPropertyInfo = skin_property_list[i];
            if (skinPropertyInfo == null) {
                continue;
            }
            if (skinPropertyInfo.skin_id == _skinPropertyID) {
                return skinPropertyInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取生物信息 通过级别
    /// 
    /// 如果存在正好的级别数据 传出 如果不存在正好的级别数据 传出相邻的
    /// </summary>
    /// <param name="_lv"> 级数 </param>
    /// <returns> </returns>
    public WCGActorLevel GetLevelInfo(int _lv) {
        // Levels of zero or below are treated as level 1.
        if (_lv <= 0) {
            _lv = 1;
        }

        WCGActorLevel flagInfo = null;
        WCGActorLevel result = null;
        // Returns the first exact min_level match, or else the entry with the largest min_level
        // below _lv. For min_levels 1, 5, 10 and _lv 7 it returns the level-5 entry, and for _lv
        // 10 it returns level 10 at once. If every min_level is above _lv, for example 3 against
        // 2, it returns null.
        for (int i = 0; i < level_info.Count; i++) {
            flagInfo = level_info[i];
            if (flagInfo.min_level == _lv) {
                return flagInfo;
            }
            if (flagInfo.min_level < _lv) {
                if (result == null) {
                    result = flagInfo;
                } else if (result.min_level < flagInfo.min_level) {
                    result = flagInfo;
                }
            }
        }
        return result;
    }
    /// <summary>
    /// _tableRef, _qualityRef 不要用 直接引用
    /// 该方法为 WCGActorRefMgr 处理函数
    /// </summary>
    public void initData(WCGCardUpTableRefObj _tableRef, WCGActorQualityRefObj _qualityRef) {
        // Both references are only stored here; nothing else assigns them.
        _m_trCardUpTableRef = _tableRef;
        _m_qualityRef = _qualityRef;
    }
    public WCGCardUpTableRefObj cardUpTableRef { get { return _m_trCardUpTableRef; } }
    public WCGActorQualityRefObj qualityRef { get { return _m_qualityRef; } }

    public WCGCardUpRefObj getCardUpLevelRef(int _level) {
        // Returns null until initData has supplied a non-null table.
        if (_m_trCardUpTableRef != null) {
            return _m_trCardUpTableRef.getLevelRef(_level);
        }
        return null;
    }
    /// <summary>
    /// A list covering every actor can be passed in, because only entries whose actor_id equals
    /// this id are kept. Each call appends, so passing the same list twice duplicates entries, and
    /// getSkinPropertyInfo then returns the first.
    /// </summary>
    public void addSkinPropertyRefInfo(System.Collections.Generic.List<WCGSkinPropertyRefObj> _skinPropertyRefList) {
        if (_skinPropertyRefList == null) {
            return;
        }
        // Created on the first non-null call even if no entry matches, so later lookups scan an
        // empty list instead of returning early.
        if (skin_property_list == null) {
            skin_property_list = new System.Collections.Generic.List<WCGSkinPropertyRefObj>();
        }
        WCGSkinPropertyRefObj curSkinPropertyRef;
        for (int i = 0; i < _skinPropertyRefList.Count; i++) {
            curSkinPropertyRef = _skinPropertyRefList[i];
            if (curSkinPropertyRef == null || curSkinPropertyRef.actor_id != id) {
                continue;
            }
            skin_property_list.Add(curSkinPropertyRef);
        }
    }
    /// <summary>
    /// Same filtering and appending as addSkinPropertyRefInfo, for the list that getSkinInfo
    /// searches.
    /// </summary>
    public void addSkinRefInfo(System.Collections.Generic.List<WCGSkinRefObj> _skinRefList) {
        if (_skinRefList == null) {
            return;
        }
        if (skin_list == null) {
            skin_list = new System.Collections.Generic.List<WCGSkinRefObj>();
        }
        WCGSkinRefObj curSkinRef;
        for (int i = 0; i < _skinRefList.Count; i++) {
            curSkinRef = _skinRefList[i];
            if (curSkinRef == null || curSkinRef.actor_id != id) {
                continue;
            }
            skin_list.Add(curSkinRef);
        }
    }
}
