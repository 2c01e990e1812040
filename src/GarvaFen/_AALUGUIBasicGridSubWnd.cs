using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// A sub window showing a scrolled grid of totalCount data rows (see ALUGUIGridDealer): the
    /// subclass makes the item windows (_createItemWnd) and fills an item for the row it shows
    /// (_refreshItemwnd).
    /// </summary>
    public abstract class _AALUGUIBasicGridSubWnd<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND> : _ATALBasicUISubWnd<_T_CONTAINER_MONO>
        where _T_ITEM_MONO : _TALUGUIMonoGridItem
        where _T_CONTAINER_MONO : _TALUGUIMonoGridWnd<_T_ITEM_MONO>
        where _T_ITEM_WND : _ATALUGUIBasicGridItemWnd<_T_ITEM_MONO>
    {
        private ALUGUIGridDealer<_T_ITEM_MONO, _T_ITEM_WND> _m_gdGrid;

        protected _AALUGUIBasicGridSubWnd(_T_CONTAINER_MONO _wnd)
            : base(_wnd)
        {
        }

        protected abstract _T_ITEM_WND _createItemWnd(_T_ITEM_MONO _itemMono);
        protected abstract void _refreshItemwnd(_T_ITEM_WND _itemWnd, int _itemIdx);

        //////////////////////////////////////////////////////////////////////////
        protected override void _loadOp()
        {
            // Made here, as the subclass's init (run by the base) may fill the grid already.
            _m_gdGrid = new ALUGUIGridDealer<_T_ITEM_MONO, _T_ITEM_WND>(() => wnd, _createItemWnd, _refreshItemwnd);
            base._loadOp();
        }

        protected override void _discard()
        {
            base._discard();
            _m_gdGrid.discard();
        }

        //////////////////////////////////////////////////////////////////////////
        public int totalCount { get { return _m_gdGrid.totalCount; } }
        public float allWidth { get { return _m_gdGrid.allWidth; } }
        public float allHeight { get { return _m_gdGrid.allHeight; } }
        public float scrollBarWidth { get { return _m_gdGrid.scrollBarWidth; } }
        public float scrollBarHeight { get { return _m_gdGrid.scrollBarHeight; } }

        public Vector2 getItemPos(int _itemIdx) { return _m_gdGrid.getItemPos(_itemIdx); }

        public void setItemCount(int _count) { _m_gdGrid.setItemCount(_count); }
        public void forceRefreshItem(int _itemIdx) { _m_gdGrid.forceRefreshItem(_itemIdx); }
        public void clearAll() { _m_gdGrid.clearAll(); }

        public void moveToTop() { _m_gdGrid.moveToTop(); }
        public void moveToBottom() { _m_gdGrid.moveToBottom(); }
        /// <summary>
        /// Scrolls to the rate of the way from the right end (0) to the left end (1).
        /// </summary>
        public void moveToHorizontalRate(float _rate) { _m_gdGrid.moveToHorizontalRate(_rate); }
        /// <summary>
        /// Scrolls to the rate of the way from the top (0) to the bottom (1).
        /// </summary>
        public void moveToVerticalRate(float _rate) { _m_gdGrid.moveToVerticalRate(_rate); }
    }
}
