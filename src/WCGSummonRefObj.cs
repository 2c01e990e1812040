/*
 * Summon record keyed by id, with a name, draw card id, unlock count, icon and prefab path info.
 */
using System;

[Serializable]
public class WCGSummonRefObj : GarvaFen._IALBasicRefObj
{
    // 实现getter。
    public long _refId
    {
        get
        {
            return id;
        }
    }

    public long id;

    public string name;

    public int draw_card_id;

    public int unlock_times;

    public WCGGTextureIndex icon;

    public WCGCommonAssetPathInfo summon_prefab_path_info;
}
