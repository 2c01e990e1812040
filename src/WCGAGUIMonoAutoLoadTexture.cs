/*
 * Window component storing two integer ids and a RawImage target as serialized fields.
 */
using UnityEngine;
using UnityEngine.UI;
using GarvaFen;


public class WCGAGUIMonoAutoLoadTexture : _AALBasicUIWndMono
{
    public int mainId;
    public int subId;
    public RawImage textureImageWnd;   
}
