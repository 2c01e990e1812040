/*
 * Singleton entry point for the wild audio bridge; all of its behaviour comes from
 * WCGBaseWildAudio.
 */
using UnityEngine;

/// <summary>
/// 野生Audio播放交换类
/// 主要用于交换IOS64下，播放声音
/// </summary>
public class WCGWildAudio:WCGBaseWildAudio
{
    //单例
    public static WCGWildAudio instance {
       get {
          if (_g_instance == null) {
             _g_instance = new WCGWildAudio();
          }
          return _g_instance;
       }
    }
    private   static WCGWildAudio _g_instance = new WCGWildAudio();
}
