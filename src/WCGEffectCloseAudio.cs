/*
 * Parses every colon-separated part of the entry as a long audio ID into a list, which AudioList
 * returns directly. One part that cannot be parsed, including an empty one, discards the whole
 * list: the error is logged and null is returned.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class WCGEffectCloseAudio : _AWCGEffectInfo {
    private List<long> _m_lAudioList = new List<long> ();
    
    public List<long> AudioList {
        get {
            return _m_lAudioList;
        }
    }
    
    public override EWCGEffectType effectType {
        get { return EWCGEffectType.CLOSE_AUDIO; }
    }
    
    public static WCGEffectCloseAudio readVariable(string _str) {
        WCGEffectCloseAudio effectObj = new WCGEffectCloseAudio();

        string[] effectParams = _str.Split (new char[] { ':' });
        if (effectParams.Length == 0)
        {           
			Debug.LogError("效果配置错误 - WCGEffectCloseAudio example: enum:audio_list: Error Str: " + _str);
            return null ;
        }

        try
        {
            // "3:7" gives [3, 7]. An empty entry splits into one empty part, so long.Parse fails
            // and the result is null.
            for(int i = 0 ; i < effectParams.Length ; i ++){
                effectObj._m_lAudioList.Add (long.Parse(effectParams[i]));
            }

            return effectObj ;
        }
        catch (System.Exception)
        {
            Debug.LogError("效果配置错误 - WCGEffectCloseAudio example: enum:audio_list: Error Str: " + _str);
            return null ;
        }
    }

}
