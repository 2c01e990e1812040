namespace GarvaFen
{
    /// <summary>
    /// A container whose item template is a prefab rather than a part of the container: the copies
    /// go into the scroll content (or under the container), as the base places copies of a
    /// template that has no parent.
    /// </summary>
    public abstract class _ATALUGUISubPrefabWndBasicContainer<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND> : _ATALUGUISubWndBasicContainer<_T_ITEM_MONO, _T_CONTAINER_MONO, _T_ITEM_WND>
        where _T_ITEM_MONO : _AALBasicUIWndMono
        where _T_CONTAINER_MONO : _TALUGUIMonoContainerWnd<_T_ITEM_MONO>
        where _T_ITEM_WND : _ATALBasicUISubWnd<_T_ITEM_MONO>
    {
        protected _ATALUGUISubPrefabWndBasicContainer(_T_CONTAINER_MONO _containerMono)
            : base(_containerMono)
        {
        }
    }
}
