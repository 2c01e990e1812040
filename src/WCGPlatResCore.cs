/*
 * Loads platform resource packages from the local folder "wcg_plat" and is reached through a
 * singleton.
 */
using UnityEngine;
using GarvaFen;

//平台资源包加载核心
public class WCGPlatResCore : ALResourceCore
{
   public WCGPlatResCore(string _localFolerPath) : base(_localFolerPath)
   {
   }
   private	static WCGPlatResCore _g_instance = new WCGPlatResCore("wcg_plat");
   public static WCGPlatResCore instance 
   {
      get {
         if (_g_instance == null) {
            _g_instance = new WCGPlatResCore("wcg_plat");
         }
         return _g_instance;
      }
   }
}
