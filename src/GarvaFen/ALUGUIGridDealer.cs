using System;
using UnityEngine;

namespace GarvaFen
{
    /// <summary>
    /// The items of a scrolled grid window: totalCount data rows shown by only as many item windows
    /// as the view holds. The items are copies of the grid mono's template (which stays hidden),
    /// placed in the scroll content at getItemPos of the index they show; when the view scrolls
    /// they move on to the rows then in view and are refreshed for them. The first item's top left
    /// corner is the content's top left corner; x grows to the right, y downwards (negative).
    /// </summary>
    public class ALUGUIGridDealer<_T_ITEM_MONO, _T_ITEM_WND>
        where _T_ITEM_MONO : _TALUGUIMonoGridItem
        where _T_ITEM_WND : _ATALUGUIBasicGridItemWnd<_T_ITEM_MONO>
    {
        private Func<_TALUGUIMonoGridWnd<_T_ITEM_MONO>> _m_dGetGridMono;
        private Action<_T_ITEM_WND, int> _m_dRefreshItemWnd;
        private ALUGUIContainerItemSet<_T_ITEM_MONO, _T_ITEM_WND> _m_isItemSet;
        private _TALUGUIMonoGridWnd<_T_ITEM_MONO> _m_mPreparedMono;

        private int _m_iTotalCount;
        private int _m_iFirstShowIdx;
        private int _m_iShowCount;

        public ALUGUIGridDealer(Func<_TALUGUIMonoGridWnd<_T_ITEM_MONO>> _getGridMono, Func<_T_ITEM_MONO, _T_ITEM_WND> _createItemWnd
            , Action<_T_ITEM_WND, int> _refreshItemWnd)
        {
            _m_dGetGridMono = _getGridMono;
            _m_dRefreshItemWnd = _refreshItemWnd;
            _m_isItemSet = new ALUGUIContainerItemSet<_T_ITEM_MONO, _T_ITEM_WND>(_instantiateItemMono, _createItemWnd
                , (_T_ITEM_WND _itemWnd) => _itemWnd.discard(), (_T_ITEM_MONO _itemMono) => ALCommon.releaseGameObj(_itemMono));
            _m_iTotalCount = 0;
            _m_iFirstShowIdx = 0;
            _m_iShowCount = 0;
        }

        //////////////////////////////////////////////////////////////////////////
        public int totalCount { get { return _m_iTotalCount; } }

        public float allWidth { get { return _isVertical ? _lineSize(_lineItemCount, _itemPitch.x, _spaceSize.x) : _lineSize(_lineCount, _itemPitch.x, _spaceSize.x); } }
        public float allHeight { get { return _isVertical ? _lineSize(_lineCount, _itemPitch.y, _spaceSize.y) : _lineSize(_lineItemCount, _itemPitch.y, _spaceSize.y); } }
        /// <summary>
        /// How far the content scrolls: its size less the view's.
        /// </summary>
        public float scrollBarWidth { get { return Mathf.Max(0f, allWidth - _viewRect.width); } }
        public float scrollBarHeight { get { return Mathf.Max(0f, allHeight - _viewRect.height); } }

        public Vector2 getItemPos(int _itemIdx)
        {
            int lineIdx = _itemIdx / _lineItemCount;
            int idxInLine = _itemIdx % _lineItemCount;
            if (_isVertical)
            {
                return new Vector2(idxInLine * _itemPitch.x, -lineIdx * _itemPitch.y);
            }
            return new Vector2(lineIdx * _itemPitch.x, -idxInLine * _itemPitch.y);
        }

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Sets the number of data rows, sizes the content to them and refreshes every item in
        /// view.
        /// </summary>
        public void setItemCount(int _count)
        {
            _prepare();
            _m_iTotalCount = Mathf.Max(0, _count);

            _TALUGUIMonoGridWnd<_T_ITEM_MONO> gridMono = _m_dGetGridMono();
            if (null != gridMono && null != gridMono.scrollRect && null != gridMono.scrollRect.content)
            {
                if (_isVertical)
                {
                    gridMono.scrollRect.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, allHeight);
                }
                else
                {
                    gridMono.scrollRect.content.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, allWidth);
                }
            }

            _refreshShowItems(true);
        }

        /// <summary>
        /// Drops every item and empties the grid.
        /// </summary>
        public void clearAll()
        {
            _m_isItemSet.clearAll();
            setItemCount(0);
        }

        /// <summary>
        /// Refreshes the item showing that index; an index out of view is left for when it comes
        /// into view.
        /// </summary>
        public void forceRefreshItem(int _itemIdx)
        {
            if (_itemIdx < _m_iFirstShowIdx || _itemIdx >= _m_iFirstShowIdx + _m_iShowCount || _itemIdx - _m_iFirstShowIdx >= _m_isItemSet.count) return;

            _m_dRefreshItemWnd(_m_isItemSet[_itemIdx - _m_iFirstShowIdx], _itemIdx);
        }

        /// <summary>
        /// Scrolls to the first row: the top of a vertical grid, the left end of a horizontal one.
        /// </summary>
        public void moveToTop()
        {
            if (_isVertical)
            {
                _setScrollPos(-1f, 1f);
            }
            else
            {
                _setScrollPos(0f, -1f);
            }
        }

        /// <summary>
        /// Scrolls to the last row: the bottom of a vertical grid, the right end of a horizontal one.
        /// </summary>
        public void moveToBottom()
        {
            if (_isVertical)
            {
                _setScrollPos(-1f, 0f);
            }
            else
            {
                _setScrollPos(1f, -1f);
            }
        }

        public void moveToHorizontalRate(float _rate)
        {
            _setScrollPos(1f - _rate, -1f);
        }

        public void moveToVerticalRate(float _rate)
        {
            _setScrollPos(-1f, 1f - _rate);
        }

        /// <summary>
        /// Forgets the items (their objects went with the grid's).
        /// </summary>
        public void discard()
        {
            if (null != _m_mPreparedMono && null != _m_mPreparedMono.scrollRect)
            {
                _m_mPreparedMono.scrollRect.onValueChanged.RemoveListener(_onScrollChg);
            }
            _m_mPreparedMono = null;
            _m_isItemSet.forgetAll();
            _m_iTotalCount = 0;
            _m_iFirstShowIdx = 0;
            _m_iShowCount = 0;
        }

        //////////////////////////////////////////////////////////////////////////
        private bool _isVertical
        {
            get
            {
                _TALUGUIMonoGridWnd<_T_ITEM_MONO> gridMono = _m_dGetGridMono();
                return null == gridMono || gridMono.layoutStyle == ALGUIListLayoutStyle.VERTICAL;
            }
        }
        private int _lineItemCount
        {
            get
            {
                _TALUGUIMonoGridWnd<_T_ITEM_MONO> gridMono = _m_dGetGridMono();
                return null == gridMono ? 1 : Mathf.Max(1, gridMono.lineItemCount);
            }
        }
        private int _lineCount { get { return (_m_iTotalCount + _lineItemCount - 1) / _lineItemCount; } }
        private Vector2 _spaceSize
        {
            get
            {
                _TALUGUIMonoGridWnd<_T_ITEM_MONO> gridMono = _m_dGetGridMono();
                return null == gridMono ? Vector2.zero : gridMono.spaceSize;
            }
        }
        /// <summary>
        /// One item and the space after it.
        /// </summary>
        private Vector2 _itemPitch
        {
            get
            {
                _TALUGUIMonoGridWnd<_T_ITEM_MONO> gridMono = _m_dGetGridMono();
                if (null == gridMono || null == gridMono.itemTemplate) return _spaceSize;
                return new Vector2(gridMono.itemTemplate.width, gridMono.itemTemplate.height) + gridMono.spaceSize;
            }
        }
        private static float _lineSize(int _count, float _pitch, float _space)
        {
            return _count <= 0 ? 0f : _count * _pitch - _space;
        }
        /// <summary>
        /// The view the content scrolls in; with no scroll rect, all of the content.
        /// </summary>
        private Rect _viewRect
        {
            get
            {
                _TALUGUIMonoGridWnd<_T_ITEM_MONO> gridMono = _m_dGetGridMono();
                RectTransform viewTrans = null;
                if (null != gridMono && null != gridMono.scrollRect)
                {
                    viewTrans = null != gridMono.scrollRect.viewport ? gridMono.scrollRect.viewport : gridMono.scrollRect.transform as RectTransform;
                }
                return null == viewTrans ? new Rect(0f, 0f, allWidth, allHeight) : viewTrans.rect;
            }
        }

        /// <summary>
        /// Hides the template and follows the scrolling of a grid mono met for the first time.
        /// </summary>
        private void _prepare()
        {
            _TALUGUIMonoGridWnd<_T_ITEM_MONO> gridMono = _m_dGetGridMono();
            if (null == gridMono || gridMono == _m_mPreparedMono) return;

            _m_mPreparedMono = gridMono;
            ALUGUICommon.setGameObjDisable(gridMono.itemTemplate);
            if (null != gridMono.scrollRect)
            {
                gridMono.scrollRect.onValueChanged.AddListener(_onScrollChg);
            }
        }

        private _T_ITEM_MONO _instantiateItemMono(_T_ITEM_MONO _template)
        {
            _TALUGUIMonoGridWnd<_T_ITEM_MONO> gridMono = _m_dGetGridMono();
            Transform itemParent = (null != gridMono && null != gridMono.scrollRect) ? gridMono.scrollRect.content : null;
            return ALUGUIContainerItemSet<_T_ITEM_MONO, _T_ITEM_WND>.instantiateTemplate(_template, itemParent);
        }

        /// <summary>
        /// Sets the scroll rect's normalized positions (a negative value leaves that axis) and
        /// refreshes the items for the new view.
        /// </summary>
        private void _setScrollPos(float _horizontalPos, float _verticalPos)
        {
            _prepare();
            _TALUGUIMonoGridWnd<_T_ITEM_MONO> gridMono = _m_dGetGridMono();
            if (null == gridMono || null == gridMono.scrollRect) return;

            if (_horizontalPos >= 0f) gridMono.scrollRect.horizontalNormalizedPosition = _horizontalPos;
            if (_verticalPos >= 0f) gridMono.scrollRect.verticalNormalizedPosition = _verticalPos;
            _refreshShowItems(false);
        }

        private void _onScrollChg(Vector2 _normalizedPos)
        {
            _refreshShowItems(false);
        }

        /// <summary>
        /// Finds the rows in view and lets the items show them: a line more than the view holds,
        /// from the line the view's top (left) edge is in. Unless forced, nothing is done while the
        /// same rows stay in view.
        /// </summary>
        private void _refreshShowItems(bool _force)
        {
            _TALUGUIMonoGridWnd<_T_ITEM_MONO> gridMono = _m_dGetGridMono();
            if (null == gridMono) return;

            int firstIdx = 0;
            int showCount = _m_iTotalCount;
            if (null != gridMono.scrollRect)
            {
                Rect viewRect = _viewRect;
                float pitch = _isVertical ? _itemPitch.y : _itemPitch.x;
                float viewSize = _isVertical ? viewRect.height : viewRect.width;
                float offset = _isVertical ? (1f - gridMono.scrollRect.verticalNormalizedPosition) * scrollBarHeight : gridMono.scrollRect.horizontalNormalizedPosition * scrollBarWidth;
                if (pitch > 0f)
                {
                    int firstLine = Mathf.Max(0, Mathf.FloorToInt(offset / pitch));
                    int showLine = Mathf.CeilToInt(viewSize / pitch) + 1;
                    firstIdx = Mathf.Min(firstLine * _lineItemCount, _m_iTotalCount);
                    showCount = Mathf.Min(_m_iTotalCount - firstIdx, showLine * _lineItemCount);
                }
            }

            if (!_force && firstIdx == _m_iFirstShowIdx && showCount == _m_iShowCount) return;
            _m_iFirstShowIdx = firstIdx;
            _m_iShowCount = showCount;

            while (_m_isItemSet.count < showCount)
            {
                if (null == _m_isItemSet.addItem(gridMono.itemTemplate)) break;
            }

            _T_ITEM_WND itemWnd = null;
            for (int i = 0; i < _m_isItemSet.count; ++i)
            {
                itemWnd = _m_isItemSet[i];
                if (i >= showCount)
                {
                    itemWnd.itemIdx = -1;
                    itemWnd.hideWnd();
                    continue;
                }

                itemWnd.itemIdx = firstIdx + i;
                if (null != itemWnd.rectTransform)
                {
                    itemWnd.rectTransform.anchorMin = new Vector2(0f, 1f);
                    itemWnd.rectTransform.anchorMax = new Vector2(0f, 1f);
                    itemWnd.rectTransform.pivot = new Vector2(0f, 1f);
                    itemWnd.rectTransform.anchoredPosition = getItemPos(firstIdx + i);
                }
                itemWnd.showWnd();
                _m_dRefreshItemWnd(itemWnd, firstIdx + i);
            }
        }
    }
}
