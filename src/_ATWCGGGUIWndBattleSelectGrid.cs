/*
 * Tracks a single selected item in a container of sub-windows and ties it to the stage operation
 * that selecting it starts. setSelectItem deselects the previous item, asks the subclass for an
 * operation, and hooks that operation's exit so finishing it clears the selection. deselectItem
 * both notifies the subclass and asks the battle stage to quit the current operation.
 */
using UnityEngine;

using GarvaFen;

public abstract class _ATWCGGGUIWndBattleSelectGrid<T, M, I> : _AWCGGGUIBasicSubWndContainer<T, M, I> where T : _AALBasicUIWndMono where M : _TALUGUIMonoContainerWnd<T> where I : _AWCCGGGUIBasicSubWnd<T>
{
    private I      _m_iSelect;
    /// <summary>
    /// Operation started by the current selection; null when there is none or once it has exited.
    /// </summary>
    private StageOperation  _m_soCurOperation;
    //--------------------------------------------------
    //当选中项目时
    //--------------------------------------------------
    protected abstract StageOperation _onSelectItem(I _item, bool _isDragSelect);
    //--------------------------------------------------
    //当取消选中项目时
    //--------------------------------------------------
    protected abstract void _onDeselectItem(I _item);

	//创建
	public _ATWCGGGUIWndBattleSelectGrid(M _containerMono) : base(_containerMono)
	{
	}

	#region 本类独有函数
    //--------------------------------------------------
    //最后一次选中的项目
    //--------------------------------------------------
    public I lastItem
    {
        get {
            return this._m_iSelect;
        }
    }
    //--------------------------------------------------
    //设置选中节点cell
    //--------------------------------------------------
    public bool setSelectItem(I _item, bool _isDragSelect = false)
    {
        // Null or already selected items are refused with false, and no operation is restarted.
        if (null == _item)
            return false;

        if (_item == this._m_iSelect)
            return false;
        //如果不是次执行的那么久取消上次的选择
        if (_item != this._m_iSelect)
        {
            this.deselectItem();
        }


        // The item stays selected even when the subclass returns no operation; the method then
        // reports false.
        this._m_iSelect = _item;
        this._m_soCurOperation = this._onSelectItem(this._m_iSelect, _isDragSelect);
        if (null != this._m_soCurOperation)
        {
            // The lambda keeps the item that was selected for this operation, so a late exit only
            // clears the selection if that item is still selected.
            I selectedItem = this._m_iSelect;
            this._m_soCurOperation.exitDelegate += () => {
                _onOperationExit(selectedItem);
            };
            return true;
        }
        return false;
    }
    public void _onOperationExit(I _item)
    {
        if (this._m_iSelect != _item)
            return;
        // Cleared before deselectItem so the stage is not asked to quit an operation that is
        // already exiting.
        this._m_soCurOperation = null;
        this.deselectItem();
    }
    //--------------------------------------------------
    //取消节点cell选中
    //--------------------------------------------------
    public void deselectItem()
    {
        if (null != this._m_iSelect)
        {
            this._onDeselectItem(this._m_iSelect);
            this._m_iSelect = null;
        }
        if (null != this._m_soCurOperation)
        {
            _AWCGGStageBattle.instance.quitOperationState(this._m_soCurOperation);
            this._m_soCurOperation = null;
        }
    }

	#endregion

}
