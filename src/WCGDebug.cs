/*
 * Collects Unity errors and warnings into an on-screen panel and draws map path helpers.
 * LogRenderer subscribes to Application.logMessageReceived when built, keeps up to 120 entries and
 * lists them newest first. WCGDebug is a persistent behaviour that shows one button per registered
 * IDebug and draws the panel whose button was last toggled on. WCGPathRenderer builds line objects
 * for a map's segments and circles around their points, and DrawCircle draws its ring once when it
 * starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogRenderer : IDebug
{
    struct LogInfo
    {
        public string content;
        public string stackString;
        public LogType type;
        /// <summary>
        /// Set to the log time plus elapseTime, 10 seconds.
        /// </summary>
        public float removeTime;

        public LogInfo(string _log, string _callStack, LogType _type, float _removeTime)
        {
            content = _log;
            stackString = _callStack;
            type = _type;
            removeTime = _removeTime;
        }
    }

    Vector2 scrollValue;
    /// <summary>
    /// Cap on kept entries; once reached, the oldest entry is dropped before each add.
    /// </summary>
    int maxCount = 120;
    float elapseTime = 10.0f;
    List<LogInfo> logList = new List<LogInfo>();

    public string debugName
    {
        get
        {
            return "debug信息";
        }
    }

    public LogRenderer()
    {
        // From construction on, every log message reaches AddLog.
        Application.logMessageReceived += AddLog;
    }

    public void OnGUI()
    {
        // Half the screen wide and 100 pixels shorter than the screen, with the vertical scrollbar
        // always shown.
        scrollValue = GUILayout.BeginScrollView(scrollValue, false, true,
           GUILayout.Width(Screen.width / 2), GUILayout.Height(Screen.height - 100));
        // Iterates backwards so the newest entry is drawn at the top.
        for (int i = logList.Count - 1; i >= 0; i--)
        {
            LogInfo info = logList[i];
            GUILayout.Label(info.content);
            GUILayout.Label(info.stackString);
        }

        GUILayout.EndScrollView();
    }

    void AddLog(string _log, string _callStack, LogType _type)
    {
        // Only errors, asserts, exceptions and warnings are stored; plain log messages fall
        // through the switch.
        switch (_type)
        {
            case LogType.Error:
            case LogType.Assert:
            case LogType.Exception:
                {
                    if (logList.Count >= maxCount)
                    {
                        logList.RemoveAt(0);
                    }
                    // Message and stack trace are both wrapped in black color tags.
                    logList.Add(new LogInfo(string.Format("<color=black>{0}</color>", _log), string.Format("<color=black>{0}</color>", _callStack), _type, Time.time + elapseTime));
                }
                break;
            case LogType.Warning:
                {
                    if (logList.Count >= maxCount)
                    {
                        logList.RemoveAt(0);
                    }
                    // Warnings keep no stack trace, so their second label is empty.
                    logList.Add(new LogInfo(string.Format("<color=yellow>{0}</color>", _log), string.Empty, _type, Time.time + elapseTime));
                }
                break;
        }
    }
}

public class WCGDebug : MonoBehaviour
{
    /// <summary>
    /// Index of the panel being shown; -1 means none.
    /// </summary>
    int showIndex = -1;

    List<IDebug> debugList = new List<IDebug>();

    private void Awake()
    {
        // Survives scene loads so the overlay stays available.
        DontDestroyOnLoad(gameObject);

        RegDebug(new LogRenderer());
    }

    private void RegDebug(IDebug _debug)
    {
        debugList.Add(_debug);
    }

    private void OnGUI()
    {
        GUILayout.BeginHorizontal();
        GUILayout.BeginVertical();
        for (int i = 0; i < debugList.Count; ++i)
        {
            // Clicking the shown panel's button hides it; clicking another switches to it.
            if (GUILayout.Button(debugList[i].debugName, GUILayout.Width(150), GUILayout.Height(50)))
            {
                if (showIndex == i)
                {
                    showIndex = -1;
                }
                else
                {
                    showIndex = i;
                }
            }
        }
        GUILayout.EndVertical();
        if (showIndex >= 0 && showIndex < debugList.Count)
        {
            debugList[showIndex].OnGUI();
        }
        GUILayout.EndHorizontal();
    }
}

public class WCGPathRenderer : MonoBehaviour
{
    public bool showSegment = true;
    public bool showReachCircle = true;
    public bool showResearchCircle;

    /// <summary>
    /// Parent of all generated objects; setMapId replaces it.
    /// </summary>
    GameObject _m_root;

    Color _m_startColor;
    Color _m_endColor;
    float _m_fStartWidth;
    float _m_fEndWidth;

    const string _m_rootName = "segments";

    public WCGPathRenderer() : base()
    {
    }

    protected void Start()
    {
        _m_startColor = Color.green;
        _m_endColor = Color.red;
        _m_fStartWidth = 1f;
        _m_fEndWidth = 0.1f;
    }


    public void clear()
    {
        GameObject.DestroyImmediate(_m_root);
    }

    private void createRoot()
    {
        _m_root = new GameObject(_m_rootName);
    }

    public void setMapId(int _mapId)
    {
        // The old root is destroyed and a fresh one built before the lookup, so an unknown map id
        // leaves an empty root.
        clear();
        createRoot();
        WCGMapRefObj mapObj = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_mapId);
        if (mapObj == null)  return;
                    
        for (int i = 0; i < mapObj.segmentList.Count; ++i)
        {
            WCGPointObj startPointObj = null;
            WCGPointObj endPointObj = null;
            WCGSegmentObj tmpSegmentObj = mapObj.segmentList[i];
            if (tmpSegmentObj == null) continue;

            // Linear scan over all points for each segment; if ids repeat, the last matching point
            // wins.
            for (int j = 0; j < mapObj.pointList.Count; ++j)
            {
                if (tmpSegmentObj.point_id == mapObj.pointList[j].point_id)
                {
                    startPointObj = mapObj.pointList[j];
                }
                if (tmpSegmentObj.next_point_id == mapObj.pointList[j].point_id)
                {
                    endPointObj = mapObj.pointList[j];
                }
            }

            if (startPointObj != null && endPointObj != null)
            {
                // Circles hang under the segment object when one is drawn, otherwise directly
                // under the root.
                GameObject parent = _m_root;

                if(showSegment)
                {
                    parent = AddSegment(startPointObj.pos.ToVector3(0), endPointObj.pos.ToVector3(0));
                }
                if (showReachCircle)
                {
                    AddCircle(parent, startPointObj.pos.ToVector3(0), startPointObj.radius);
                    AddCircle(parent, endPointObj.pos.ToVector3(0), endPointObj.radius);
                }
                if (showResearchCircle && tmpSegmentObj.is_research_enable)
                {
                    // The research circle is centered on the segment's midpoint.
                    AddCircle(parent, (startPointObj.pos.ToVector3(0) + endPointObj.pos.ToVector3(0)) / 2, tmpSegmentObj.research_distance);
                }
            }
            else
            {
                // Segments whose start or end id matches no point are logged and skipped.
                Debug.LogError(string.Format("cannot find point obj, mapid = {0}, segment = {1}", _mapId, tmpSegmentObj));
            }
        }
    }

    private GameObject AddSegment(Vector3 start, Vector3 end)
    {
        GameObject obj = new GameObject();
        obj.transform.SetParent(_m_root.transform);
        LineRenderer line = obj.AddComponent<LineRenderer>();
        line.startColor = _m_startColor;
        line.endColor = _m_endColor;
        line.startWidth = _m_fStartWidth;
        line.endWidth = _m_fEndWidth;
        line.positionCount = 2;
        line.SetPosition(0, start);
        line.SetPosition(1, end);
        return obj;
    }

    private void AddCircle(GameObject parent, Vector3 center, float radius)
    {
        GameObject obj = new GameObject("Circle");
        obj.transform.parent = parent.transform;
        DrawCircle circle = obj.AddComponent<DrawCircle>();
        circle.center = center;
        circle.radius = radius;
    }

    public class DrawCircle : MonoBehaviour
    {
        public Vector3 center;
        public float radius = 3.0f;
        public Color color = Color.cyan;

        private int size;
        private float theta;
        private float thetaScale = 0.01f;

        private void Start()
        {
            theta = 0f;
            // thetaScale 0.01 gives 101 points.
            size = (int)(1f / thetaScale + 1f);
            LineRenderer lineRenderer = gameObject.AddComponent<LineRenderer>();
            lineRenderer.positionCount = size;
            lineRenderer.startColor = lineRenderer.endColor = color;
            for (int i = 0; i < size; i++)
            {
                // The angle advances before each point, so the first sits at 0.01 of a turn and
                // the last at 1.01, overlapping the first and closing the ring.
                theta += (2.0f * Mathf.PI * thetaScale);
                float x = radius * Mathf.Cos(theta);
                float y = radius * Mathf.Sin(theta);
                // The ring lies in the horizontal plane at the center's height.
                lineRenderer.SetPosition(i, new Vector3(center.x + x, center.y, center.z + y));
            }
        }
    }
}
