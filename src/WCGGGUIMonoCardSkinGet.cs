/*
 * Window for an obtained card skin. It holds a name text, card image, confirm button, animation,
 * body anchor with a sorting order, remaining-time text and root, and a quality-to-animation table
 * that getQualityAnimName searches.
 */
using UnityEngine;
using GarvaFen;
using UnityEngine.UI;
using System.Collections.Generic;

public class WCGGGUIMonoCardSkinGet : _AALBasicUIWndMono
{
    public Text nameText;
    public RawImage cardImage;
    public GameObject comfirmBtn;
    public Animation anim;
    public Transform actorBodyPos;
    public int actor_body_order_in_layer;
    public List<WCGGUICardQualityAnimData> qualityAnimList;
    public Text timeText;
    public GameObject remainTimeGoRoot;

    /// <summary>
    /// Walks qualityAnimList in order and skips null entries. It returns the animName of the first
    /// entry whose quality matches, or string.Empty when the list is null or nothing matches.
    /// </summary>
    public string getQualityAnimName(EWCGQuality _quality)
    {
         if(qualityAnimList == null)
        {
               return string.Empty;
        }
        WCGGUICardQualityAnimData data = null;
        for(int i=0;i<qualityAnimList.Count;++i)
        {
            data = qualityAnimList[i];
            if(data == null)
            {
                continue;
             }
            if(data.quality == _quality)
            {
                return data.animName;
             }
        }
        return string.Empty;
        
    }


    #region property
    public static string assetPath
    {
        get { return "gui/game_gui.unity3d"; }
    }
    public static string objName
    {
        get { return "win_card_skin_get"; }
    }
    #endregion
}
