using System.Collections.Generic;

/// <summary>
/// The sub prefabs a prefab has loaded, one per load info: addSubWnd loads and shows the one of an
/// info (once), rmvSubWnd discards it, discard discards them all.
/// </summary>
public class WCGSubPrefabWndContainer
{
    private List<WCGSubPrefabConditionSubItem> _m_lSubWndList = new List<WCGSubPrefabConditionSubItem>();

    protected WCGSubPrefabConditionSubItem _findSubWnd(WCGGGUISubPrefabInfo _info)
    {
        for (int i = 0; i < _m_lSubWndList.Count; i++)
        {
            if (_m_lSubWndList[i].prefabInfo == _info)
            {
                return _m_lSubWndList[i];
            }
        }
        return null;
    }

    public void addSubWnd(WCGGGUISubPrefabInfo _info)
    {
        if (null == _info || null != _findSubWnd(_info))
        {
            return;
        }

        WCGSubPrefabConditionSubItem subWnd = new WCGSubPrefabConditionSubItem(_info);
        _m_lSubWndList.Add(subWnd);
        subWnd.load(subWnd.showWnd);
    }

    public void rmvSubWnd(WCGGGUISubPrefabInfo _info)
    {
        WCGSubPrefabConditionSubItem subWnd = _findSubWnd(_info);
        if (null == subWnd)
        {
            return;
        }
        _m_lSubWndList.Remove(subWnd);
        subWnd.discard();
    }

    public void discard()
    {
        for (int i = 0; i < _m_lSubWndList.Count; i++)
        {
            _m_lSubWndList[i].discard();
        }
        _m_lSubWndList.Clear();
    }
}
