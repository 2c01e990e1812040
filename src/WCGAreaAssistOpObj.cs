using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The marks of one map area that help the player place units (WCGMapAreaTagMono in the map
/// scene). A mark shows while the area's enabled state for the player's group is the one it is
/// for (isAreaEnableTag); in the skill view the mark's onSkillViewDisable objects are hidden.
/// </summary>
public class WCGAreaAssistOpObj
{
    private int _m_iAreaId;
    private List<WCGMapAreaTagMono> _m_lTagList;
    private bool _m_bIsShow;
    private bool _m_bIsSkillView;
    private bool _m_bAreaEnable;

    public WCGAreaAssistOpObj(int _areaId)
    {
        _m_iAreaId = _areaId;
        _m_lTagList = new List<WCGMapAreaTagMono>();
        _m_bIsShow = false;
        _m_bIsSkillView = false;
        _m_bAreaEnable = false;
    }

    public int areaId
    {
        get { return _m_iAreaId; }
    }

    public bool isShow
    {
        get { return _m_bIsShow; }
    }

    /// <summary>
    /// A registered mark is hidden until the marks are shown.
    /// </summary>
    public void regGo(WCGMapAreaTagMono _tag)
    {
        if (null == _tag || _m_lTagList.Contains(_tag))
        {
            return;
        }
        _m_lTagList.Add(_tag);
        _refreshTag(_tag);
    }

    public void show(bool _areaEnable, bool _isSkillView)
    {
        _m_bIsShow = true;
        _m_bAreaEnable = _areaEnable;
        _m_bIsSkillView = _isSkillView;
        _refreshAll();
    }

    /// <summary>
    /// Shown again in the same view with the area's new state, only if it is shown and the state
    /// changed.
    /// </summary>
    public void refreshChgState(bool _areaEnable)
    {
        if (!_m_bIsShow || _m_bAreaEnable == _areaEnable)
        {
            return;
        }
        _m_bAreaEnable = _areaEnable;
        _refreshAll();
    }

    public void hide()
    {
        _m_bIsShow = false;
        _refreshAll();
    }

    private void _refreshAll()
    {
        for (int i = _m_lTagList.Count - 1; i >= 0; --i)
        {
            // A mark destroyed with its scene leaves the list.
            if (null == _m_lTagList[i])
            {
                _m_lTagList.RemoveAt(i);
                continue;
            }
            _refreshTag(_m_lTagList[i]);
        }
    }

    private void _refreshTag(WCGMapAreaTagMono _tag)
    {
        _tag.gameObject.SetActive(_m_bIsShow && _tag.isAreaEnableTag == _m_bAreaEnable);
        if (null == _tag.onSkillViewDisable)
        {
            return;
        }
        for (int i = 0; i < _tag.onSkillViewDisable.Count; ++i)
        {
            if (null != _tag.onSkillViewDisable[i])
            {
                _tag.onSkillViewDisable[i].SetActive(!_m_bIsSkillView);
            }
        }
    }
}
