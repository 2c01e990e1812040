namespace GarvaFen
{
    /// <summary>
    /// A sub window over a part that is a prefab nested in the parent's prefab; it is dealt with as
    /// any sub window.
    /// </summary>
    public abstract class _ATALBasicUISubPrefabWnd<T> : _ATALBasicUISubWnd<T> where T : _AALBasicUIWndMono
    {
        protected _ATALBasicUISubPrefabWnd(T _wnd)
            : base(_wnd)
        {
        }
    }
}
