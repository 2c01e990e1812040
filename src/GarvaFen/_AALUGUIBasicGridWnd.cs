namespace GarvaFen
{
    /// <summary>
    /// A loaded window that is a scrolled grid (see ALUGUIGridDealer): the subclass makes the item
    /// windows and fills an item for the row it shows.
    /// </summary>
    public abstract class _AALUGUIBasicGridWnd<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND> : _ATALBasicUIWnd<_T_CONTAINER_MONO>
        where _T_ITEM_MONO : _TALUGUIMonoGridItem
        where _T_CONTAINER_MONO : _TALUGUIMonoGridWnd<_T_ITEM_MONO>
        where _T_ITEM_WND : _ATALUGUIBasicGridItemWnd<_T_ITEM_MONO>
    {
        private ALUGUIGridDealer<_T_ITEM_MONO, _T_ITEM_WND> _m_gdGrid;

        protected _AALUGUIBasicGridWnd(EALUIWndLayer _layer)
            : base(_layer)
        {
            _m_gdGrid = new ALUGUIGridDealer<_T_ITEM_MONO, _T_ITEM_WND>(() => wnd, _createItemWnd, _refreshItemwnd);
        }

        protected abstract _T_ITEM_WND _createItemWnd(_T_ITEM_MONO _itemMono);
        protected abstract void _refreshItemwnd(_T_ITEM_WND _itemWnd, int _itemIdx);

        protected override void _discard()
        {
            base._discard();
            _m_gdGrid.discard();
        }

        public void setItemCount(int _count)
        {
            _m_gdGrid.setItemCount(_count);
        }
    }
}
