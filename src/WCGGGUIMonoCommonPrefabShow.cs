/*
 * UI window holding only a list of sprite renderers.
 */
using GarvaFen;
using UnityEngine;
using System.Collections.Generic;

public class WCGGGUIMonoCommonPrefabShow : _AALBasicUIWndMono
{
    public List<SpriteRenderer> srSpriteRendererList;        // 当前预制中渲染的类
}
