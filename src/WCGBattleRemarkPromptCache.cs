/*
 * Pools WCGBattleRemarkPromptMono instances through the _AALCacheController base, which receives
 * the constructor numbers 1 and 4. New items are cloned from a template. A reset item is moved
 * back under the root object, zeroed in position, reset and hidden. Discarding the cache releases
 * the root.
 */
using UnityEngine;

using GarvaFen;
public class WCGBattleRemarkPromptCache : _AALCacheController<WCGBattleRemarkPromptMono, WCGBattleRemarkPromptMono> {

    private GameObject _m_goRootGo;

    public WCGBattleRemarkPromptCache(GameObject _root) : base(1, 4) {
        _m_goRootGo = _root;
    }

    protected override WCGBattleRemarkPromptMono _createItem(WCGBattleRemarkPromptMono _template) {
        // A missing template logs an error and yields null instead of an item.
        if(null == _template) {
            Debug.LogError("_template == null");
            return null;
        }

        WCGBattleRemarkPromptMono _item = UnityEngine.Object.Instantiate(_template);

        return _item;
    }

    protected override string _warningTxt {
        get {
            return "TeamSkillPromptCache";
        }
    }

    protected override void _discardItem(WCGBattleRemarkPromptMono _item) {
        if (null != _item) {
            ALCommon.releaseGameObj(_item);
        }
    }

    protected override void _onInit(WCGBattleRemarkPromptMono _template) {

    }

    protected override void _resetItem(WCGBattleRemarkPromptMono _item) {
        if(null == _item) {
            return;
        }

        if(null != _item.transform) {
            // localPosition is zeroed after reparenting, so the item sits at the root's origin.
            _item.transform.SetParent(_m_goRootGo.transform);
            _item.transform.localPosition = Vector3.zero;
        }
        _item.reset();
        ALUGUICommon.setGameObjEnable(_item, false);
    }

    protected override void _discard() {
        ALCommon.releaseGameObj(_m_goRootGo);
        _m_goRootGo = null;
    }

}
