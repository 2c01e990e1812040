namespace GarvaFen
{
    /// <summary>
    /// An item window of a grid. The grid reuses a few items for the rows in view: itemIdx is the
    /// index of the data the item shows now, set before the grid refreshes it.
    /// </summary>
    public abstract class _ATALUGUIBasicGridItemWnd<T> : _ATALBasicUISubWnd<T> where T : _TALUGUIMonoGridItem
    {
        private int _m_iItemIdx;

        protected _ATALUGUIBasicGridItemWnd(T _wnd)
            : base(_wnd)
        {
            _m_iItemIdx = -1;
        }

        public int itemIdx { get { return _m_iItemIdx; } internal set { _m_iItemIdx = value; } }
    }
}
