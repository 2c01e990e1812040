/*
 * Binds the shared sub-prefab container base to this game's defaults: the default replacement
 * texture comes from the common info object, and textures are cached through the game's UI texture
 * cache manager singleton.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GarvaFen;

public abstract class _AWCGGGUIBasicSubPrefabWndContainer<_T_ITEM_MONO ,_T_CONTAINER_MONO ,_T_ITEM_WND> : _ATALUGUISubPrefabWndBasicContainer<_T_ITEM_MONO ,_T_CONTAINER_MONO ,_T_ITEM_WND> 
	where _T_ITEM_MONO : _AALBasicUIWndMono
	where _T_CONTAINER_MONO : _TALUGUIMonoContainerWnd<_T_ITEM_MONO>
	where _T_ITEM_WND : _ATALBasicUISubWnd<_T_ITEM_MONO>
{
	//对cs层的构造方法进行调整，传入mono层的窗口类，方便获取一些list之类的动态绑定的列表数据
	protected _AWCGGGUIBasicSubPrefabWndContainer(_T_CONTAINER_MONO _containerMono) : base(_containerMono) { }

	protected override Texture _defaultReplaceTexture { get { return WCGGameCommonInfo.instance.obj.defaultTexture; } }
	protected override _AALUITextureCacheMgr _textureCacheMgr { get { return WCGGGUITextureCacheMgr.instance; } }
}
