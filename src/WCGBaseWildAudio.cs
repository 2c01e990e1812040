/*
 * Connects audio sources to the battle audio manager. init stores the completion callback,
 * registers this object with the WCGGGUIMonoWildAudio singleton and then runs the callback.
 * regAudio and unRegAudio pass sources straight to WCGBattlePlayAudioMgr.
 */
using UnityEngine;

/// <summary>
/// 野生Audio播放交换类
/// 主要用于交换IOS64下，播放声音
/// </summary>
public class WCGBaseWildAudio:_IWCGWildAudioInterface
{
    protected System.Action InitCall;
    protected void _onInit()
    {
        // Registration happens before the callback, so the callback finds this object already
        // registered.
        WCGSingleton<WCGGGUIMonoWildAudio>.instance.regTranslateObj(this);
        if (InitCall != null)
        {
            InitCall();
        }
    }

    /// <summary>
    /// 初始化加载该类型的逻辑, 初始化完成后
    /// </summary>
    public void init(System.Action _completeCall)
    {
        InitCall = _completeCall;
        this._onInit();
    }

    public void regAudio(AudioSource _audioSource, EWCGWildAudioType _wildType)
    {
        WCGBattlePlayAudioMgr.instance.regWildAudio(_audioSource, _wildType);
    }

    public void unRegAudio(AudioSource _audioSource)
    {
        WCGBattlePlayAudioMgr.instance.unRegWildAudio(_audioSource);
    }

}
