namespace GarvaFen
{
    /// <summary>
    /// A window whose items come from templates the window class picks for each item (several
    /// kinds of items in one container).
    /// </summary>
    public class _TALUGUIMonoCustomContainerWnd : _AALBasicUIWndMono
    {
    }
}
