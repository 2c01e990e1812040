/*
 * Item grid cell with number, icon, quality and name references and a quality-to-animation list.
 * getQualityAnimName returns the animName of the first non-null entry for the requested quality,
 * or string.Empty when the list is null or nothing matches.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GarvaFen;



public class WCGGGUIMonoItem : _TALUGUIMonoGridItem
{
    public Text                         txtNum;
    public RawImage                     texIcon;
    public Image                        icon;
    public Image                        quality;
    public Text                         txtName;

    public Animation                    anim;                           // BG显示动画
    public List<WCGGUICardQualityAnimData>           qualityAnimList;

    /// <summary>
    /// 通过品质获取播放动画的名称
    /// </summary>
    /// <param name="_quality"></param>
    /// <returns></returns>
    public string getQualityAnimName(EWCGQuality _quality)
    {
        if (null == qualityAnimList)
        {
            return string.Empty;
        }

        WCGGUICardQualityAnimData _tempAnimData = null;
        for (int i = 0; i < qualityAnimList.Count; ++i)
        {
            _tempAnimData = qualityAnimList[i];
            if (null == _tempAnimData)
            {
                continue;
            }

            // With two entries for the same quality, the earlier entry's animation name is
            // returned and the later one is ignored.
            if (_tempAnimData.quality == _quality)
            {
                return _tempAnimData.animName;
            }
        }

        return string.Empty;
    }
}
