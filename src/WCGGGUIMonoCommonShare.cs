/*
 * Share widget references: the share button and share type, the content strings, and the objects
 * shown during or before a screenshot. It also holds the logo texture, the player icon and the
 * screenshot logo placement entries.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;
using System;
using System.Collections.Generic;

public class WCGGGUIMonoCommonShare : _AALBasicUIWndMono
{
    public GameObject GoEnableShare;
    public EWCGShareType eShareType;
    public GameObject btnShare;
    public List<string> shareContentList; //分享内容
    public List<GameObject> showGOWhenScreenShot; //截图时显示的物件
    public List<GameObject> showGOBeforeScreenShot; //截图前要显示的购买
    public WCGAGUIMonoAutoLoadTexture screenShotLogo; //截图所加的logo
    public WCGGGUIMonoPlayerIcon playerIcon;
    public List<WCGScreenShotLogo> logoList;
    public string firstShareTutorialEffect;
}

/// <summary>
/// Serializable placement record for one logo: the ids, the offsets from center, a layout and two
/// function index fields.
/// </summary>
[Serializable]
public class WCGScreenShotLogo
{
    public int mainId;   //处于的完整UI id
    public int subId;    //子物件id
    public int deltaX;   //相对中心的x
    public int deltaY;   //相对中心的y
    public LogoLayout logoLayout;
    public int enableFunctionIdx;
    public int enableDisableFunctionIdx;
}
