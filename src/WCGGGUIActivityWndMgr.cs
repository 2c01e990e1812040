/// <summary>
/// Singleton window manager whose load-object list contains only the activity window instance,
/// handed to the base manager through _getLoadObjList; the static field is created eagerly, so the
/// getter's null check only matters if that field is ever cleared.
/// </summary>
public class WCGGGUIActivityWndMgr : GarvaFen._AALUIWndMgr
{
    protected WCGGGUIActivityWndMgr() : base(false)
    {
    }

    public static WCGGGUIActivityWndMgr instance
    {
        get
        {
            if (null == _g_instance)
            {
                _g_instance = new WCGGGUIActivityWndMgr();
            }
            return _g_instance;
        }
    }

    private static WCGGGUIActivityWndMgr _g_instance = new WCGGGUIActivityWndMgr();
    
    protected override void _getLoadObjList(System.Collections.Generic.List<GarvaFen._AALBasicLoadObj> _recList)
    {
        // A null list is ignored rather than created, so the caller gets nothing added.
        if (null == _recList)
        {
            return;
        }

        _recList.Add(WCGGGUIWndActivityWnd.instance);
    }
}
