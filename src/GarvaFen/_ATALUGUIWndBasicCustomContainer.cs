namespace GarvaFen
{
    /// <summary>
    /// A loaded window holding item windows of several kinds: addItemWnd takes the template of the
    /// item to add, and the subclass makes (or takes from its pools) the mono and the window and
    /// drops them again.
    /// </summary>
    public abstract class _ATALUGUIWndBasicCustomContainer<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND> : _ATALBasicUIWnd<_T_CONTAINER_MONO>
        where _T_ITEM_MONO : _AALBasicUIWndMono
        where _T_CONTAINER_MONO : _TALUGUIMonoCustomContainerWnd
        where _T_ITEM_WND : _ATALBasicUISubWnd<_T_ITEM_MONO>
    {
        private ALUGUIContainerItemSet<_T_ITEM_MONO, _T_ITEM_WND> _m_isItemSet;

        protected _ATALUGUIWndBasicCustomContainer(EALUIWndLayer _layer)
            : base(_layer)
        {
            _m_isItemSet = new ALUGUIContainerItemSet<_T_ITEM_MONO, _T_ITEM_WND>(_instantiateItemMono, _createItemWnd, _discardItem, _releaseItemMono);
        }

        protected abstract _T_ITEM_MONO _instantiateItemMono(_T_ITEM_MONO _template);
        protected abstract void _releaseItemMono(_T_ITEM_MONO _itemMono);
        protected abstract _T_ITEM_WND _createItemWnd(_T_ITEM_MONO _itemMono);
        protected abstract void _discardItem(_T_ITEM_WND _itemWnd);

        //////////////////////////////////////////////////////////////////////////
        protected override void _discard()
        {
            base._discard();
            _m_isItemSet.forgetAll();
        }

        public _T_ITEM_WND addItemWnd(_T_ITEM_MONO _template)
        {
            return _m_isItemSet.addItem(_template);
        }

        public void removeItemWnd(_T_ITEM_WND _itemWnd)
        {
            _m_isItemSet.removeItem(_itemWnd);
        }
    }
}
