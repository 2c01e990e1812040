using System;
using System.Collections.Generic;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// The items of a container window, in the order they were added, and how an item is made and
    /// dropped: a mono made from a template, a window made over that mono, and the window dropped
    /// before its mono is released. The container gives these four steps.
    /// </summary>
    public class ALUGUIContainerItemSet<_T_ITEM_MONO, _T_ITEM_WND>
        where _T_ITEM_MONO : _AALBasicUIWndMono
        where _T_ITEM_WND : _ATALBasicUISubWnd<_T_ITEM_MONO>
    {
        private List<_T_ITEM_WND> _m_lItemList;

        private Func<_T_ITEM_MONO, _T_ITEM_MONO> _m_dInstantiateItemMono;
        private Func<_T_ITEM_MONO, _T_ITEM_WND> _m_dCreateItemWnd;
        private Action<_T_ITEM_WND> _m_dDiscardItem;
        private Action<_T_ITEM_MONO> _m_dReleaseItemMono;

        public ALUGUIContainerItemSet(Func<_T_ITEM_MONO, _T_ITEM_MONO> _instantiateItemMono, Func<_T_ITEM_MONO, _T_ITEM_WND> _createItemWnd
            , Action<_T_ITEM_WND> _discardItem, Action<_T_ITEM_MONO> _releaseItemMono)
        {
            _m_lItemList = new List<_T_ITEM_WND>();
            _m_dInstantiateItemMono = _instantiateItemMono;
            _m_dCreateItemWnd = _createItemWnd;
            _m_dDiscardItem = _discardItem;
            _m_dReleaseItemMono = _releaseItemMono;
        }

        public int count { get { return _m_lItemList.Count; } }
        public _T_ITEM_WND this[int _idx] { get { return _m_lItemList[_idx]; } }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// A new item from the template, or null when no window could be made (its mono, if one
        /// was made, is released again).
        /// </summary>
        public _T_ITEM_WND addItem(_T_ITEM_MONO _template)
        {
            _T_ITEM_MONO itemMono = _m_dInstantiateItemMono(_template);
            _T_ITEM_WND itemWnd = _m_dCreateItemWnd(itemMono);
            if (null == itemWnd)
            {
                if (null != itemMono) _m_dReleaseItemMono(itemMono);
                return null;
            }

            _m_lItemList.Add(itemWnd);
            return itemWnd;
        }

        /// <summary>
        /// Drops the item; one not in the set is left alone.
        /// </summary>
        public void removeItem(_T_ITEM_WND _itemWnd)
        {
            if (null == _itemWnd || !_m_lItemList.Remove(_itemWnd)) return;

            _T_ITEM_MONO itemMono = _itemWnd.wnd;
            _m_dDiscardItem(_itemWnd);
            if (null != itemMono) _m_dReleaseItemMono(itemMono);
        }

        public void clearAll()
        {
            while (_m_lItemList.Count > 0)
            {
                removeItem(_m_lItemList[_m_lItemList.Count - 1]);
            }
        }

        /// <summary>
        /// Forgets the items without dropping them (their objects went with the container's).
        /// </summary>
        public void forgetAll()
        {
            _m_lItemList.Clear();
        }

        public void refreshAllItem(Action<_T_ITEM_WND> _refreshDelegate)
        {
            if (null == _refreshDelegate) return;

            // A copy, so the delegate may add or remove items.
            List<_T_ITEM_WND> curList = new List<_T_ITEM_WND>(_m_lItemList);
            for (int i = 0; i < curList.Count; ++i)
            {
                _refreshDelegate(curList[i]);
            }
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// An active copy of the template under _parent (beside the template when no parent is
        /// given), placed last.
        /// </summary>
        public static _T_ITEM_MONO instantiateTemplate(_T_ITEM_MONO _template, Transform _parent)
        {
            if (null == _template) return null;

            Transform itemParent = null != _parent ? _parent : _template.transform.parent;
            _T_ITEM_MONO itemMono = UnityEngine.Object.Instantiate(_template, itemParent, false);
            itemMono.gameObject.name = _template.gameObject.name;
            itemMono.transform.SetAsLastSibling();
            itemMono.gameObject.SetActive(true);
            return itemMono;
        }
    }
}
