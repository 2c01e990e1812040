/*
 * Wraps one goods-state tag prefab as a sub-prefab. The constructor copies the asset path and
 * object name out of the path info and records the state the tag stands for. The overridden
 * properties hand those two strings and the game resource core to the base class. Its show, hide,
 * init and discard callbacks are empty, so loading and display depend only on the base class.
 */
using UnityEngine;
using GarvaFen;

public class WCGGGUIGoodsStateSubPrefab : _ATALSubPrefabObj<ALBasicSubPrefabMono>
{
    #region 变量
    ///! 资源路径
    private string _m_sAssetPath;
    ///! 资源名字
    private string _m_sObjName;

    private EWCGGoodsStateType _m_eGoodsState;
    #endregion

    #region  函数
    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="_assetPathInfo">AssetPathInfo</param>
    /// <param name="_parent">Parent</param>
    /// <param name="_goodsState">GoodsState</param>
	public WCGGGUIGoodsStateSubPrefab(WCGCommonAssetPathInfo _assetPathInfo, Transform _parent, EWCGGoodsStateType _goodsState)
        : base(_parent)
    {
        // Only the two strings are kept, not the path info object, so reassigning that object's
        // fields later does not change this prefab.
        this._m_sAssetPath = _assetPathInfo.assetPath;
        this._m_sObjName = _assetPathInfo.wndObjName;
        this._m_eGoodsState = _goodsState;
    }

    /// <summary>
    /// GoodsState
    /// </summary>
    public EWCGGoodsStateType goodsState { get { return this._m_eGoodsState; } }
    #endregion

    #region 属性
    ///! 绑定Mono资源路径
    protected override string _monoAssetPath
    {
        get { return this._m_sAssetPath; }
    }

    ///! 绑定Mono对象名称
    protected override string _monoObjName
    {
        get { return this._m_sObjName; }
    }

    ///! 获取资源核心
    protected override ALResourceCore _resourceCore
    {
        get { return WCGGameResCore.instance; }
    }
    #endregion

    #region  回调
    ///! 重写父类函数
    /// <summary>
    /// 释放
    /// </summary>
    protected override void _onDiscard()
    {

    }

    /// <summary>
    /// 隐藏子窗口
    /// </summary>
	protected override void _onHide()
	{
		
	}

    /// <summary>
    /// 显示子窗口
    /// </summary>
	protected override void _onShow()
	{
		
	}

    /// <summary>
    /// 初始化结束
    /// </summary>
	protected override void _onInitDone()
	{
		
	}
    #endregion
}
