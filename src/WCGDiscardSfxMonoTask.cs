/*
 * Defers the forced discard of a sound effect object to the battle tick queue, through a pooled
 * task from WCGDiscardSfxTaskCache.
 */
using UnityEngine;

public class WCGDiscardSfxMonoTask : _AWCGBasicTickMonoTask
{
	WCGPlaySfxMgr.WCGPlayerSfxObj _m_sSfxGo;

	public WCGDiscardSfxMonoTask()
	{
		_m_sSfxGo = null;
	}

	public static void dealAction(WCGPlaySfxMgr.WCGPlayerSfxObj _sfx)
	{
		WCGDiscardSfxMonoTask _task = WCGSingleton<WCGDiscardSfxTaskCache>.instance.popItem();
		if (_task == null)
		{
			 Debug.LogError	("WCGDiscardSfxTaskCache pop Error!");
			return;
		}

		_task.setSfx(_sfx);
		_AWCGGStageBattle.instance.BattleMgr.addTickTask	(_task);
	}

	public void setSfx(WCGPlaySfxMgr.WCGPlayerSfxObj _sfx)
    {
        _m_sSfxGo = _sfx;
    }

    public void reset()
    {
        // If the task is reset before _deal runs, the held effect still gets forceDiscard here.
        if (_m_sSfxGo != null)
        {
            _m_sSfxGo.forceDiscard();
        }
        _m_sSfxGo = null;
    }

    protected override void _deal()
    {
        if (_m_sSfxGo != null)
        {
            _m_sSfxGo.forceDiscard();
        }
        // Nulling the field keeps a later reset from calling forceDiscard on the same effect a
        // second time.
        _m_sSfxGo = null;
    }

    public override void discard()
    {
		WCGSingleton<WCGDiscardSfxTaskCache>.instance.pushBackCacheItem	(this);
    }

}
