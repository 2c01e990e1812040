/*
 * Picks a hit sound id from the attacker's material and the defender's material. The constructor
 * gives targetAudioList one empty slot for each EWCGHitMaterialType value. init must run before
 * getDefenceAudioId: it fills each slot from the hit audio reference map and creates the list and
 * random generator.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GarvaFen;

public class WCGHitAudioMgr
{

   public WCGAudioHitRefObj[] targetAudioList;

   public WCGHitAudioMgr() {
      int count = ALCommon.getEnumCount(typeof(EWCGHitMaterialType));
      targetAudioList = new WCGAudioHitRefObj[count];
      for (int i = 0; i < count; i++) {
         targetAudioList[i] = null;
      }
   }

   //单例相关
   private static WCGHitAudioMgr _g_instance = new WCGHitAudioMgr();

   //外部调用单例访问接口
   public static WCGHitAudioMgr instance {
      get {
         if (_g_instance == null) {
            _g_instance = new WCGHitAudioMgr();
         }
         return _g_instance;
      }
   }

   private System.Random rnd;
   private List<long> tempList;

   //初始化
   public void init()
   {
      tempList = new List<long>();
      rnd = new System.Random();
      //获取攻击材质对象
      for (int i = 0; i < targetAudioList.Length; i++) {
         targetAudioList[i] = WCGSingleton<WCGRefCoreMgr>.instance.hitAudioMap.getRef(i);//取得最终对象
      }
   }
    
   //返回防守方 循环音效播放objId
   public long getDefenceAudioId(EWCGHitMaterialType _attackType, EWCGDefenseMaterialType _defenceType)
   {
      // The attack type's enum value is the array index, so it must lie between 0 and the enum
      // count minus 1.
      WCGAudioHitRefObj hrObj = targetAudioList[(int)_attackType];
      if (null == hrObj) {
         return 0;
      }
      //这里返回的是一个List
      this.tempList = hrObj.getDefenceAudioId(_defenceType);
      if (this.tempList != null
            && this.tempList.Count != 0) {
         // Chooses evenly among the candidates: with three ids, Next(0, 3) returns index 0, 1 or
         // 2.
         return tempList[rnd.Next(0, this.tempList.Count)];
      }
      return 0;//没有对应的物理材质，就播放IDLE声
   }
}
