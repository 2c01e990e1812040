/*
 * Grid item that holds the sprite renderers and particle renderers of a displayed unit model.
 */
using UnityEngine;
using System.Collections.Generic;
using GarvaFen;

// 展示模型
[RequireComponent(typeof(RectTransform))]
public class WCGGGUIMonoBodyActorItem : _TALUGUIMonoGridItem {
	public List<SpriteRenderer> srSpriteRendererList;
	public List<Renderer> particleSysRendererList;
}
