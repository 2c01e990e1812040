using GarvaFen;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A picture part of a window (an Image or a RawImage) that shows one resource object loaded by
/// index. It keeps a hold on the object it shows until another one is shown or the texture is
/// discarded; a load that a later setTexture or discardTexture overtook is let go when it ends.
/// </summary>
public abstract class _ATWCGGuiWndResObj<T> where T : Object
{
    private MaskableGraphic _m_mgGraphic;
    private _ATALObjResObj<T> _m_roShowObj;      //当前显示对象的持有
    private long _m_lLoadSerialize;               //最后一次加载的序列号

    protected _ATWCGGuiWndResObj(MaskableGraphic _graphic)
    {
        _m_mgGraphic = _graphic;
        _m_roShowObj = null;
        _m_lLoadSerialize = 0;
    }

    protected abstract _ATALObjCore<T> _objCore { get; }
    protected abstract void _setShowObj(T _obj);

    /// <summary>
    /// Loads the object (mainId, subId) and shows it once loaded; the one shown before stays until
    /// then. The unset index 0:0 shows nothing.
    /// </summary>
    protected void _setTexture(int _mainId, int _subId)
    {
        if (null == _m_mgGraphic)
        {
            return;
        }
        if (0 == _mainId && 0 == _subId)
        {
            discardTexture();
            return;
        }
        if (null != _m_roShowObj && _m_roShowObj.mainId == _mainId && _m_roShowObj.subId == _subId)
        {
            // Already shown; a load still pending for another index is dropped.
            _m_lLoadSerialize++;
            return;
        }

        long curSerialize = ++_m_lLoadSerialize;
        _objCore.loadObj(_mainId, _subId, (_ATALObjResObj<T> _resObj) => { _onObjLoaded(curSerialize, _resObj); });
    }

    private void _onObjLoaded(long _serialize, _ATALObjResObj<T> _resObj)
    {
        if (null == _resObj)
        {
            return;
        }
        if (_serialize != _m_lLoadSerialize || null == _m_mgGraphic)
        {
            _resObj.discard();
            return;
        }

        _ATALObjResObj<T> preObj = _m_roShowObj;
        _m_roShowObj = _resObj;
        _setShowObj(_resObj.obj);

        if (null != preObj)
        {
            preObj.discard();
        }
    }

    /// <summary>
    /// Shows nothing and lets the shown object go; a pending load is dropped.
    /// </summary>
    public void discardTexture()
    {
        _m_lLoadSerialize++;

        if (null != _m_mgGraphic)
        {
            _setShowObj(null);
        }
        if (null != _m_roShowObj)
        {
            _m_roShowObj.discard();
        }
        _m_roShowObj = null;
    }

    public void discardShowTexture()
    {
        discardTexture();
    }

    public void showWnd()
    {
        ALUGUICommon.setGameObjEnable(_m_mgGraphic, true);
    }

    public void hideWnd()
    {
        ALUGUICommon.setGameObjEnable(_m_mgGraphic, false);
    }

    /// <summary>
    /// Lets the texture go and forgets the part; the wrapper does nothing afterwards.
    /// </summary>
    public void discard()
    {
        discardTexture();
        _m_mgGraphic = null;
    }
}
