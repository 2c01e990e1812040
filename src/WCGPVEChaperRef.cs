/*
 * Defines a serializable record of chapter fields and a set type over those records that names a
 * fixed asset path and object name.
 */
using GarvaFen;
using System;
using UnityEngine;

[Serializable]
public class WCGPVEChaperRefObj : _IALBasicRefObj {
    public long id;
        public string name;
        public WCGGTextureIndex chaper_bg;
        public WCGCommonAssetPathInfo npc_prefab;
        public string chapter_desc;
        public long unlock_lv;

    /// <summary>
    /// Returns id, so the reference key always equals the stored id.
    /// </summary>
    public long _refId => id;
}

public class WCGSOPVEChaperRefSet : _TALSOBasicRefSet<WCGPVEChaperRefObj> {
    static public string assetPath => "refdata/game_refdata.unity3d";
    static public string objName => "pve_chaper";
}
