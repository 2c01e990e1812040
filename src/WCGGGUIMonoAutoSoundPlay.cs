/*
 * Plays a sound from the GUI auto-audio singleton when this object becomes active, and can stop it
 * when the object turns inactive. Both enable and disable queue the same check for the next frame,
 * and a shared flag lets only the first queued check act.
 */
using UnityEngine;

//添加到某些ugui元素中, 当ugui元素处理可视或者不可视时, 播放某些音效
public class WCGGGUIMonoAutoSoundPlay : MonoBehaviour
{
    /// <summary>
	/// 资源id 
	/// </summary>
	public long resID;

	public bool disableStop = false;

	/// <summary>
	/// Handle returned by setEnableAudio, passed back to setStopAudio when the object is later
	/// hidden.
	/// </summary>
	private long insAudioId;

	bool _m_bNeedCheck = false;

    public void OnEnable()
    {
        // Enable then disable in one frame queues two checks; the first clears the flag and reads
        // activeInHierarchy at that point, and the second returns at once.
        _m_bNeedCheck = true;
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    public void OnDisable()
    {
        _m_bNeedCheck = true;
        GarvaFen.ALMonoTaskMgr.instance.addNextFrameTask(GarvaFen.ALCommonActionMonoTask.createCommonActionTask(_check));
    }

    protected void _check()
    {
        // null == this catches a destroyed component, because Unity's overloaded equality reports
        // destroyed objects as null.
        if(!_m_bNeedCheck || null == this || null == this.gameObject)
        {
			return;
		}
		this._m_bNeedCheck = false;
		if(this.gameObject.activeInHierarchy)
		{
			//播放声音
			insAudioId = WCGSingleton<WCGGGUIMonoAutoAudioPlay>.instance.setEnableAudio(resID);
		}
		else if (!this.gameObject.activeInHierarchy && disableStop)
		{
			// Runs only when disableStop is set; otherwise the sound keeps playing after the
			// object hides.
			WCGSingleton<WCGGGUIMonoAutoAudioPlay>.instance.setStopAudio(insAudioId);
		}
	}
}
