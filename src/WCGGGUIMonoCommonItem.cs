/*
 * Defines a reward grid item and three serializable pairing types, each mapping an enum value to
 * an animation name or to asset path info. The item holds references for both a normal layout and
 * a hero layout. Its three lookup methods scan the inspector-filled lists in order and return the
 * first usable entry whose key matches. The value-fix and extra-show lookups skip any entry that
 * lacks an asset path or a window object name, so a null result cannot tell an unconfigured state
 * from an incomplete entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GarvaFen;

// 所有藏品奖励窗口的实现
[System.Serializable]
public class WCGGUICardQualityAnimData
{
    /// <summary>
    /// Key compared by getQualityAnimName; when several entries share a quality, only the first in
    /// list order is used.
    /// </summary>
    public EWCGQuality      quality;
    public string           animName;
}

// 修正值素材的显示方式
[System.Serializable]
public class WCGGGUIValueFixData
{
    public EWCGValueModifier    state;
    public WCGCommonAssetPathInfo asset_path_info;
}

// 额外显示信息的显示方式
[System.Serializable]
public class WCGGGUIExShowData
{
    public EWCGBagItemExShowType state;
    public WCGCommonAssetPathInfo asset_path_info;
}


// 奖励网格项
public class WCGGGUIMonoCommonItem : _TALUGUIMonoGridItem
{
    public GameObject                   itemGo;
    public Text                         txtNum;
    public RawImage                     texIcon;
    public Image                        icon;
    public Image                        quality;
    public Text                         txtName;
    public GameObject                   goChip;

    // Hero
    public GameObject                   heroGo;
    public Text                         txtHeroNum;
    public RawImage                     texHeroIcon;
    public Image                        heroIcon;
    public Image                        heroQuality;
    public GameObject                   goHeroChip;

    public Animation                    anim;                           // BG显示动画
    public List<WCGGUICardQualityAnimData>           qualityAnimList;

    public RectTransform                parentForWndDetail;            // detail窗口的绑定父亲节点

    public GameObject                   btnShowDetail;                  // 开启详情弹窗按钮
    public GameObject                   btnHideDetail;                  // 隐藏详情弹窗按钮

    // 新的方式添加了修正值相关的显示控制
    public RectTransform                parentForValueFix;              // UI-prefab的父亲节点

    public List<WCGGGUIValueFixData>    stateAssetPathInfoList;         // 状态-预制路径信息

    // 新的方式添加了额外显示的显示相关的显示
    public RectTransform                parentForExShow;                // UI-prefab的父亲节点

    public List<WCGGGUIExShowData>      exShowDataInfoList;             // 状态-预制路径信息

    /// <summary>
    /// 通过品质获取播放动画的名称
    /// </summary>
    /// <param name="_quality"></param>
    /// <returns></returns>
    public string getQualityAnimName(EWCGQuality _quality)
    {
        // A null list gives string.Empty, the same as no match, so callers only need to check for
        // emptiness.
        if (null == qualityAnimList)
        {
            return string.Empty;
        }

        WCGGUICardQualityAnimData _tempAnimData = null;
        for (int i = 0; i < qualityAnimList.Count; ++i)
        {
            _tempAnimData = qualityAnimList[i];
            // Null slots are skipped without ending the search.
            if (null == _tempAnimData)
            {
                continue;
            }

            // First match wins: with two entries both keyed Q, holding animations "a" then "b",
            // asking for Q returns "a".
            if (_tempAnimData.quality == _quality)
            {
                return _tempAnimData.animName;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// 根据状态获取路径相对应的预制路径信息
    /// </summary>
    /// <param name="_state"></param>
    /// <returns></returns>>
    public WCGCommonAssetPathInfo getValueFixAssetPathInfo(EWCGValueModifier _state)
    {
        if (null == stateAssetPathInfoList)
        {
            return null;
        }

        WCGGGUIValueFixData _tempAssetData = null;
        for (int i = 0; i < stateAssetPathInfoList.Count; ++i)
        {
            _tempAssetData = stateAssetPathInfoList[i];
            // An entry counts only if its path info is non-null and both assetPath and wndObjName
            // are non-empty; an incomplete entry is passed over even when its state matches.
            if (null == _tempAssetData ||
                null == _tempAssetData.asset_path_info ||
                string.IsNullOrEmpty(_tempAssetData.asset_path_info.assetPath) ||
                string.IsNullOrEmpty(_tempAssetData.asset_path_info.wndObjName))
            {
                continue;
            }

            // Because incomplete entries are skipped first, an incomplete entry for state S
            // followed by a complete one for S returns the second.
            if (_tempAssetData.state == _state)
            {
                return _tempAssetData.asset_path_info;
            }
        }

        // Null means no complete entry exists for the state, which includes an empty or null list.
        return null;
    }


    /// <summary>
    /// 根据状态获取路径相对应的预制路径信息
    /// </summary>
    /// <param name="_state"></param>
    /// <returns></returns>>
    public WCGCommonAssetPathInfo getExShowAssetPathInfo(EWCGBagItemExShowType _state)
    {
        // Same lookup as getValueFixAssetPathInfo, keyed by EWCGBagItemExShowType and run over
        // exShowDataInfoList.
        if (null == exShowDataInfoList)
        {
            return null;
        }

        WCGGGUIExShowData _tempAssetData = null;
        for (int i = 0; i < exShowDataInfoList.Count; ++i)
        {
            _tempAssetData = exShowDataInfoList[i];
            if (null == _tempAssetData ||
                null == _tempAssetData.asset_path_info ||
                string.IsNullOrEmpty(_tempAssetData.asset_path_info.assetPath) ||
                string.IsNullOrEmpty(_tempAssetData.asset_path_info.wndObjName))
            {
                continue;
            }

            if (_tempAssetData.state == _state)
            {
                return _tempAssetData.asset_path_info;
            }
        }

        return null;
    }
}
