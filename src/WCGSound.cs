/*
 * Declares what a button click sound exposes (resource id, whether it may overlap and whether to
 * play) and a plain implementation that returns the serialized fields unchanged.
 */
using UnityEngine;
using GarvaFen;

public abstract class WCGBaseBtnClickSound : MonoBehaviour 
{
    public long soundResID;
    public bool playAtSameTime;
    public bool playSound = true;//是否播放声音

    public abstract bool IsPlayAtSameTime { get;}
    public abstract bool IsPlaySound { get;}
    public abstract long GetSoundResID { get; }
}

public class WCGNormalBtnClickSound : WCGBaseBtnClickSound
{
    public override long GetSoundResID
    {
        get { return soundResID; }
    }

    public override bool IsPlayAtSameTime
    {
        get { return playAtSameTime; }
    }

    public override bool IsPlaySound
    {
        get { return playSound;}
    }
}
