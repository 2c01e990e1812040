/*
 * Routes battle-scene touch events: presses, drags and pinches move the battle camera, and
 * single-finger clicks place a unit, place a hero or select an actor, depending on the stage's
 * current UI state. Camera dragging relies on call order. A press advances the camera's drag
 * serial, and lifting a finger re-anchors the drag at the touch that remains. Drag start anchors
 * it, each drag moves it, and drag end or exit stops it. Input with two or more touches is ignored
 * for panning and clicking, so a pinch neither pans nor places.
 */
using UnityEngine;
using GarvaFen;

public class LANRARIABattleInputListener : _AWCGInput
{
    public LANRARIABattleInputListener()
    {

    }

    public override void Update()
    {

    }
    public override void OnPress(GameObject _go, bool _press, WCGTouchInfo _touchInfo)
    {
        if (_press)
        {
            // Runs on every new press. RecordBegin and ChangeMousePos later pass a touch's
            // opSerialize to the same camera control.
            WCGSingleton<WCGBattleCameraControl>.instance.addDragOpSerialize();
        }
        else
        {
            // Any release closes an open actor tooltip before the camera is re-anchored.
            if (_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.isEntered)
                _ATWCGBasicAdditionUIScene<WCGGGUIAddSceneActorToolTip>.instance.hideTip();

            // When one finger of a two-finger gesture is lifted, one touch is left. The drag
            // restarts from that touch's current position, so later panning is measured from
            // there.
            if (WCGSingleton<WCGNewInputListener>.instance.touchCount == 1)
            {
                WCGTouchInfo _info = WCGSingleton<WCGNewInputListener>.instance.getFirstPressTouchInfo();
                if (_info != null)
                {
                    WCGSingleton<WCGBattleCameraControl>.instance.RecordBegin(_info.curPos, _info.opSerialize);
                }
            }
        }
    }
    public override void OnDragStart(GameObject _go, WCGTouchInfo _touchInfo)
    {
        WCGSingleton<WCGBattleCameraControl>.instance.RecordBegin(_touchInfo.curPos,_touchInfo.opSerialize);
    }
    public override void OnDrag(GameObject _go,Vector2 _delta, WCGTouchInfo _touchInfo)
    {
        // With two or more touches the gesture is a pinch, which OnScaleChg handles, so panning is
        // skipped.
        if(WCGSingleton<WCGNewInputListener>.instance.touchCount >= 2)
        {
            return; 
        }
        WCGSingleton<WCGBattleCameraControl>.instance.ChangeMousePos(_touchInfo.curPos,_touchInfo.opSerialize);
    }
    public override void OnDragEnd(GameObject _go, WCGTouchInfo _touchInfo)
    {
        WCGSingleton<WCGBattleCameraControl>.instance.onDragEnd();
    }
    public override void OnClick(GameObject _go, WCGTouchInfo _touchInfo)
    {
        if(WCGSingleton<WCGNewInputListener>.instance.touchCount >= 2)
        {
            return; 
        }

        // The stage's State decides what a click means, and OperationState is cast to the op type
        // that matches that state.
        if (_AWCGGStageBattle.instance.State == BattleUIState.PUT_ACTOR)
        {
            CreateActorStageOp _putOp = _AWCGGStageBattle.instance.OperationState as CreateActorStageOp;
            WCGSingleton<WCGBattleInteract>.instance.PutActor(_touchInfo.curPos, _putOp._m_lActor, _putOp.level, _putOp._m_sTeam);
        }
        else if (_AWCGGStageBattle.instance.State == BattleUIState.PUT_HERO)
        {
            CreateHeroStageOp _putOp = _AWCGGStageBattle.instance.OperationState as CreateHeroStageOp;
            // A failed cast gives null here, and the click then ends without placing anything.
            if (_touchInfo == null || _putOp == null)
            {
                return;
            }
            // The battle bar's hero selection is cleared only when PutHero reports success, so
            // after a rejected spot the hero stays selected.
            if (WCGSingleton<WCGBattleInteract>.instance.PutHero(_touchInfo.curPos, _putOp._m_lActor.id, _putOp._m_sTeam))
            {
                WCGGGUIWndBattleBar.instance.setSelectHero(null);
            }
        }
        else
        {
            //转态选中
            _AWCGGStageBattle.instance.BattleMgr.SelfTeam.ActorMgr.setSelectActor(_AWCGGStageBattle.instance.BattleMgr.GetActorLogic(_go));
        }
    }
    public override void OnHold(GameObject _go)
    {
    }
    public override void OnScaleChg(float _changeValue)
    {
        // The value is negated before it reaches the camera, so the camera scale moves opposite to
        // the pinch value.
        WCGSingleton<WCGBattleCameraControl>.instance.chgCameraScale(-_changeValue);
    }
    public override void OnExit()
    {
        // Leaving the listener ends any drag in progress, as a normal drag end would.
        WCGSingleton<WCGBattleCameraControl>.instance.onDragEnd();
    }
}
