/*
 * Pools battle notice tip text windows under the parentGo of the battle tips panel passed to the
 * constructor. Creation clones the text info template at the parent's origin with unit scale,
 * wraps it and hides the tip. Reset hides the tip again, so items in the pool stay hidden. Discard
 * calls the window's discard.
 */
using UnityEngine;
using GarvaFen;

public class WCGNoticeTipUICache : _AALUICacheController<WCGGGUIWndBattleTipItem, WCGGGUIMonoBattleTipsTxtInfo>
{
    private Transform _m_tParentTrans = null;

	public WCGNoticeTipUICache(WCGGGUIMonoBattleTips _wnd, int _minCount, int _maxCount)
        : base(_minCount, _maxCount)
    {
        // Without both a panel and its parentGo, no parent is stored and clones are created at the
        // scene root.
        if (null != _wnd && null != _wnd.parentGo)
        {
            _m_tParentTrans = _wnd.parentGo.transform;
        }
    }
    override protected WCGGGUIWndBattleTipItem _createItem(WCGGGUIMonoBattleTipsTxtInfo _template)
    {
        if (_template == null)
        {
            return null;
        }

        WCGGGUIMonoBattleTipsTxtInfo tipFieldInfo = GameObject.Instantiate(_template);
        if (null == tipFieldInfo)
        {
            return null;
        }

        // Local position and scale are overwritten after SetParent because its default call
        // preserves world values.
        tipFieldInfo.transform.SetParent(_m_tParentTrans);
        tipFieldInfo.transform.localPosition = Vector3.zero;
        tipFieldInfo.transform.localScale = Vector3.one;

        WCGGGUIWndBattleTipItem wnd = new WCGGGUIWndBattleTipItem(tipFieldInfo);
        if (wnd == null)
        {
            ALCommon.releaseGameObj(tipFieldInfo);
            return null;
        }
        
        wnd.hideTip();
        return wnd;
	    }

	    override protected string _warningTxt
	    {
		    get
		    {
			    return "WCGNoticeTipUICache";
		    }
	    }

	    override protected void _discardItem(WCGGGUIWndBattleTipItem _item)
	    {
		    if(_item != null)
		    {
			    _item.discard();
		    }
	    }
	    override protected void _onInit(WCGGGUIMonoBattleTipsTxtInfo _template)
	    {
	    }
	    override protected void _resetItem(WCGGGUIWndBattleTipItem _item)
	    {
		    if(_item != null)
		    {
				_item.hideTip();
			}
	    }

	    override protected void _discard()
	    {
	    }
}
