/*
 * Holds sprite animation data for an actor. WCGSOModel keeps frame lists per state and direction,
 * plus single-frame fades used when turning to an adjacent direction. GetAnim and GetAnimFate scan
 * these lists linearly, and the static helpers build an actor model's bundle path and object name
 * from its ids.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public class WCGAnim
{
    public EWCGActorState animType;
    public EWCGAnimDirection animDirection;
    public float frameTime;
    public List<Sprite> spriteList;
    public List<Sprite> maskSpriteList;
    public bool forceLoop;
}

[Serializable]
public class WCGAnimFade
{
    public EWCGActorState animType;
    public EWCGAnimDirection fromDirection;
    public EWCGAnimDirection toDirection;
    public Sprite frameSprite;
    public Sprite maskSprite;

    /// <summary>
    /// Steps to the next direction number and wraps past 8: 3 gives 4, and 8 gives 9 - 8 = 1.
    /// </summary>
    public static EWCGAnimDirection GetDestDir( EWCGAnimDirection _srcDir )
    {
        EWCGAnimDirection retDir = EWCGAnimDirection.NONE;
        int destDir = (int)_srcDir + 1;
        if (destDir > 8)
        {
            destDir -= 8;
        }
        retDir = (EWCGAnimDirection)destDir;
        return retDir;
    }
}
public class WCGSOModel : ScriptableObject
{
    public bool mask_is_friend;
    public List<WCGAnim> animList = new List<WCGAnim>();
    public List<WCGAnimFade> fadeList = new List<WCGAnimFade>();

    #region 接口
    /// <summary>
    /// Returns the first entry that matches both state and direction, or null if none does.
    /// </summary>
    public WCGAnim GetAnim(EWCGActorState _type, EWCGAnimDirection _direction)
    {
        for (int i = 0; i < this.animList.Count; ++i)
        {
            WCGAnim anim = this.animList[i];
            if( anim.animType == _type && anim.animDirection == _direction )
            {
                return anim;
            }
        }

        return null;
    }

    public WCGAnimFade GetAnimFate(EWCGActorState _type, EWCGAnimDirection _srcDir, EWCGAnimDirection _tarDir)
    {
        //-- 如果是相同的朝向，那么不要淡入淡出
        if (_srcDir == _tarDir)
            return null;

        // Only the single step from the lower direction to the next one is looked up, however far
        // apart the two directions are: source 2 with target 5 searches for a 2-to-3 fade.
        if ((int)_srcDir < (int)_tarDir)
        {
            _tarDir = (EWCGAnimDirection)((int)_srcDir + 1);
            for (int i = 0; i < this.fadeList.Count; ++i)
            {
                WCGAnimFade animFade = this.fadeList[i];
                if (animFade.animType == _type &&
                    animFade.fromDirection == _srcDir &&
                    animFade.toDirection == _tarDir)
                {
                    return animFade;
                }
            }
            return null;
        }
        // A higher source is swapped with the target, so source 5 with target 2 also looks up the
        // 2-to-3 fade.
        return GetAnimFate(_type, _tarDir, _srcDir);
    }


    /// <summary>
    /// mainId 3 gives "actor/actor_3.unity3d", and GetObjName with subId 2 gives "actor_3_2".
    /// </summary>
    public static string GetAssetPath(int _mainId)
    {
        return "actor/actor_" + _mainId + ".unity3d";
    }

    public static string GetObjName(int _mainId, int _subId)
    {
        return "actor_" + _mainId + "_" + _subId;
    }
    #endregion
}
