/*
 * Feature unlock record keyed by id, with unlock and show levels, a name, a condition group, the
 * unlocked function type and an icon.
 */
using System;

[Serializable]
public class WCGUnlockFuncRefObj : GarvaFen._IALBasicRefObj
{
    // 实现getter。
    public long _refId
    {
        get
        {
            return id;
        }
    }

    /** @brief 每个记录的唯一Id。*/
    public long id;

	public int lv_unlock;			// 1 达成条件1： 组队大厅到达一定等级
    public int lv_show;     // 到达一定等级才会显示
	public string name;				// 达成条件2： 服务器指定
	public WCGTutorialConditionGroupObj condition;

    public EWCGLockFuncType unlock_func_type;

    public WCGGTextureIndex funcIcon;
}
