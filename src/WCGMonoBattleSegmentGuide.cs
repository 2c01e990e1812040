/*
 * Shows the guide object that matches the current battle segment. Each guide component registers
 * with the singleton manager in Awake and starts hidden. refreshAllAreaGuideShow turns each guide
 * on only when its segmentID matches. continuousDisplay does the same, but it also latches the
 * matching guide and schedules an ALMonoTaskMgr task that hides it after _time. A latched guide
 * ignores both calls until that task runs hideGuideShow.
 */
using System.Collections.Generic;
using UnityEngine;
using GarvaFen;

public class WCGBattleSegmentGuideMgr
{
    private static WCGBattleSegmentGuideMgr _g_instance = new WCGBattleSegmentGuideMgr();

    /// <summary>
    /// Null after discard, and regItem recreates it; entries are never removed here, so destroyed
    /// guides stay listed and the null checks skip them.
    /// </summary>
    private List<WCGBattleSegmentGuideMono> _m_lSegmentGuideObjList;

    protected WCGBattleSegmentGuideMgr()
    {
        _m_lSegmentGuideObjList = new List<WCGBattleSegmentGuideMono>();
    }

    public static WCGBattleSegmentGuideMgr instance
    {
        get
        {
            if (_g_instance == null)
            {
                _g_instance = new WCGBattleSegmentGuideMgr();
            }

            return _g_instance;
        }
    }

    /// <summary>
    /// After this, refresh and continuous display do nothing until a guide registers again.
    /// </summary>
    public void discard()
    {
        _m_lSegmentGuideObjList = null;
    }

    public void refreshAllAreaGuideShow(int _segmentID)
    {
        if (null == _m_lSegmentGuideObjList)
        {
            return;
        }

        for (int i = 0; i < _m_lSegmentGuideObjList.Count; ++i)
        {
            if (null == _m_lSegmentGuideObjList[i])
            {
                continue;
            }

            _m_lSegmentGuideObjList[i].chgGuideShow(_segmentID);
        }
    }

    public void continuousDisplay(int _segmentID, long _time)
    {
        if (null == _m_lSegmentGuideObjList)
        {
            return;
        }

        for (int i = 0; i < _m_lSegmentGuideObjList.Count; ++i)
        {
            if (null == _m_lSegmentGuideObjList[i])
            {
                continue;
            }

            _m_lSegmentGuideObjList[i].showOpGuide(_segmentID, _time);
        }
    }

    public void regItem(WCGBattleSegmentGuideMono _segmentGuideMono)
    {
        if (_segmentGuideMono == null)
        {
            return;
        }
        if (_m_lSegmentGuideObjList == null)
        {
            _m_lSegmentGuideObjList = new List<WCGBattleSegmentGuideMono>();
        }
        _m_lSegmentGuideObjList.Add(_segmentGuideMono);
    }
}

public class WCGBattleSegmentGuideMono : MonoBehaviour
{
    public int segmentID = 0;
    public GameObject guideGO = null;

    /// <summary>
    /// Set by showOpGuide and cleared only by hideGuideShow; while it is true, show requests leave
    /// guideGO unchanged.
    /// </summary>
    private bool _m_bContineShow = false;
    public long _m_lLastShowTime = 0;

    void Awake()
    {
        WCGBattleSegmentGuideMgr.instance.regItem(this);

        // Starts hidden, so nothing shows until a refresh or continuous display names this
        // segment.
        GarvaFen.ALUGUICommon.setGameObjDisable(guideGO);
    }

    public void chgGuideShow(int _segmentID)
    {
        if (_m_bContineShow)
        {
            return;
        }

        // Example: with segmentID 3, a call with 3 shows guideGO and any other value hides it.
        GarvaFen.ALUGUICommon.setGameObjEnable(guideGO, _segmentID == segmentID);
    }

    public void showOpGuide(int _segmentID, long _time)
    {
        if (_m_bContineShow)
        {
            return;
        }

        GarvaFen.ALUGUICommon.setGameObjEnable(guideGO, _segmentID == segmentID);

        // Only the matching guide latches; the others are just hidden and still respond to later
        // calls.
        if (_segmentID == segmentID)
        {
            _m_bContineShow = true;

            // The task holds this component and clears the latch when it runs, so later show
            // requests work again.
            ALMonoTaskMgr.instance.addMonoTask(new WCGMonoTaskCloseGuideAnimationPack(this), _time);
        }
    }

    public void hideGuideShow()
    {
        GarvaFen.ALUGUICommon.setGameObjDisable(guideGO);

        _m_bContineShow = false;
    }

    void Start()
    {
    }

    /// <summary>
    /// Deferred action queued by showOpGuide; when the scheduler calls deal, it hides the guide.
    /// </summary>
    protected class WCGMonoTaskCloseGuideAnimationPack : _IALBaseMonoTask
    {
        private WCGBattleSegmentGuideMono _m_dSegmentGuide;

        public WCGMonoTaskCloseGuideAnimationPack(WCGBattleSegmentGuideMono _tag)
        {
            _m_dSegmentGuide = _tag;
        }

        public void deal()
        {
            // Unity's null check also skips a guide destroyed before the task fires.
            if (_m_dSegmentGuide != null)
            {
                _m_dSegmentGuide.hideGuideShow();
            }
        }
    }
}
