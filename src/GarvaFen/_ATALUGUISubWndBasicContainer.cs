using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// A sub window holding any number of item windows made from the container mono's template.
    /// The template is hidden; addItemWnd places an active copy beside it (in the scroll content
    /// when the template has no parent) and makes its window with _createItemWnd (an item window
    /// from a pool is moved there and shown). removeItemWnd and
    /// clearAll drop items: _discardItem (the window's discard unless overridden), then
    /// _releaseItemMono (destroys the copy unless overridden). A container that takes its item
    /// windows from elsewhere (a pool) overrides the three to make and drop nothing itself.
    /// </summary>
    public abstract class _ATALUGUISubWndBasicContainer<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND> : _ATALBasicUISubWnd<_T_CONTAINER_MONO>
        where _T_ITEM_MONO : _AALBasicUIWndMono
        where _T_CONTAINER_MONO : _TALUGUIMonoContainerWnd<_T_ITEM_MONO>
        where _T_ITEM_WND : _ATALBasicUISubWnd<_T_ITEM_MONO>
    {
        private ALUGUIContainerItemSet<_T_ITEM_MONO, _T_ITEM_WND> _m_isItemSet;

        protected _ATALUGUISubWndBasicContainer(_T_CONTAINER_MONO _containerMono)
            : base(_containerMono)
        {
        }

        protected abstract _T_ITEM_WND _createItemWnd(_T_ITEM_MONO _itemMono);

        protected virtual _T_ITEM_MONO _instantiateItemMono(_T_ITEM_MONO _template)
        {
            return ALUGUIContainerItemSet<_T_ITEM_MONO, _T_ITEM_WND>.instantiateTemplate(_template, _itemParent);
        }

        /// <summary>
        /// Where the items go: beside the template, or in the scroll content (else under the
        /// container) when the template has no parent.
        /// </summary>
        private Transform _itemParent
        {
            get
            {
                if (null == wnd) return null;
                if (null != wnd.itemTemplate && null != wnd.itemTemplate.transform.parent) return wnd.itemTemplate.transform.parent;
                return null != wnd.scrollRect && null != wnd.scrollRect.content ? wnd.scrollRect.content : wnd.transform;
            }
        }
        protected virtual void _releaseItemMono(_T_ITEM_MONO _itemMono)
        {
            ALCommon.releaseGameObj(_itemMono);
        }
        protected virtual void _discardItem(_T_ITEM_WND _itemWnd)
        {
            _itemWnd.discard();
        }

        //////////////////////////////////////////////////////////////////////////
        protected override void _loadOp()
        {
            // Made here, as the subclass's init (run by the base) may add items already.
            _m_isItemSet = new ALUGUIContainerItemSet<_T_ITEM_MONO, _T_ITEM_WND>(_instantiateItemMono, _createItemWnd, _discardItem, _releaseItemMono);
            base._loadOp();

            if (null != wnd && null != wnd.itemTemplate)
            {
                ALUGUICommon.setGameObjDisable(wnd.itemTemplate);
            }
        }

        protected override void _discard()
        {
            base._discard();
            _m_isItemSet.forgetAll();
        }

        //////////////////////////////////////////////////////////////////////////
        public _T_ITEM_WND addItemWnd()
        {
            _T_ITEM_WND itemWnd = _m_isItemSet.addItem(null == wnd ? null : wnd.itemTemplate);
            // An item window taken from a pool comes with its mono elsewhere: it is placed and
            // shown as a copy of the template would be.
            Transform itemParent = _itemParent;
            if (null != itemWnd && null != itemWnd.wnd && null != itemParent && itemWnd.wnd.transform.parent != itemParent)
            {
                itemWnd.wnd.transform.SetParent(itemParent, false);
                itemWnd.wnd.transform.SetAsLastSibling();
                itemWnd.showWnd();
            }
            return itemWnd;
        }

        public void removeItemWnd(_T_ITEM_WND _itemWnd)
        {
            _m_isItemSet.removeItem(_itemWnd);
        }

        public void clearAll()
        {
            _m_isItemSet.clearAll();
        }

        public void refreshAllItem(System.Action<_T_ITEM_WND> _refreshDelegate)
        {
            _m_isItemSet.refreshAllItem(_refreshDelegate);
        }

        public void moveToTop()
        {
            moveToVerticalRate(0f);
        }

        public void moveToBottom()
        {
            moveToVerticalRate(1f);
        }

        /// <summary>
        /// Scrolls to the rate of the way from the right end (0) to the left end (1).
        /// </summary>
        public void moveToHorizontalRate(float _rate)
        {
            if (null == wnd || null == wnd.scrollRect) return;

            wnd.scrollRect.horizontalNormalizedPosition = 1f - _rate;
        }

        /// <summary>
        /// Scrolls to the rate of the way from the top (0) to the bottom (1).
        /// </summary>
        public void moveToVerticalRate(float _rate)
        {
            if (null == wnd || null == wnd.scrollRect) return;

            wnd.scrollRect.verticalNormalizedPosition = 1f - _rate;
        }
    }
}
