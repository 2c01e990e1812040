using UnityEngine.UI;

namespace GarvaFen
{
    /// <summary>
    /// A window part that holds any number of items made from one template. The template is a
    /// child of the container (kept hidden; copies of it are placed beside it) or, for a sub-prefab
    /// container, a prefab (copies are placed in the scroll content, or under the container).
    /// </summary>
    public class _TALUGUIMonoContainerWnd<T> : _AALBasicUIWndMono where T : _AALBasicUIWndMono
    {
        public T itemTemplate;
        public ScrollRect scrollRect;
    }
}
