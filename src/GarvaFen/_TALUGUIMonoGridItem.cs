namespace GarvaFen
{
    /// <summary>
    /// An item of a grid or container. width and height are the cell the grid lays it out in.
    /// </summary>
    public class _TALUGUIMonoGridItem : _AALBasicUIWndMono
    {
        public float width;
        public float height;
    }
}
