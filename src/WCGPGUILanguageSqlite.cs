/*
 * Singleton language database loader for platform text. It overrides the base class settings so
 * that it reads the object "plat_language" from "language/plat_language.unity3d" through the
 * platform resource core.
 */
using UnityEngine;
using GarvaFen;

public class WCGPGUILanguageSqlite : WCGLanguageSqliteBase
{
   private static WCGPGUILanguageSqlite _g_instance = new WCGPGUILanguageSqlite();

   public static WCGPGUILanguageSqlite instance {
      get {
         if (_g_instance == null) {
            _g_instance = new WCGPGUILanguageSqlite();
         }
         return _g_instance;
      }
   }
   protected override ALResourceCore _resCore {
      get {
         return WCGPlatResCore.instance;
      }
   }
   // 获取资源包中的对象名称
   protected override string _objName {
      get {
         return "plat_language";
      }
   }
   // 获取GameData对象的资源包此时
   protected override string _resPath {
      get {
         return "language/plat_language.unity3d";
      }
   }
}
