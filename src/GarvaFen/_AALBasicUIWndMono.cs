using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GarvaFen
{
    /// <summary>
    /// The MonoBehaviour on the root of a window's prefab: the window class reaches the prefab's
    /// parts through the subclass's fields. The fields here are what every window shares: the
    /// raycasters that take input while it shows, the show and hide animation clips (played on
    /// wndAnimation; a time under 0.001 means the clip's length), the images that load their
    /// texture only while it shows, and the rects moved in by the notch offsets.
    /// </summary>
    public class _AALBasicUIWndMono : MonoBehaviour
    {
        public List<GraphicRaycaster> uiGraphicRaycasterList;

        public Animation wndAnimation;
        public string showAniName = "show";
        public float showAniTime;
        public string hideAniName = "hide";
        public float hideAniTime;

        public List<ALDelayLoadTextureWndMono> delayLoadTextureList;

        public List<RectTransform> iphoneXSetUIObj;
        public Vector2 iphoneXOffsetMin;
        public Vector2 iphoneXOffsetMax;
    }
}
