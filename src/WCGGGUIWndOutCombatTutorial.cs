/*
 * Turns elapsed real time into a moving value for tutorial mask elements and steps an
 * out-of-combat tutorial window. ContractionController moves a value from a start number to a
 * target in one or two constant-acceleration phases, then pulses it out and back over the contract
 * time. WCGGGUIWndOutCombatTutorial drops the movement mask before each step and on hide, and
 * quits the tutorial scene after the last step.
 */
using GarvaFen;
using UnityEngine;

public class ContractionController
{
	private float _m_fBinValue ;
	private float _m_fTargetValue ;
	private float _m_fStartTimeTag ;
	
	private float _m_fSrcSpeed ;
	private float _m_fTotalTime ;
	private float _m_fFirstAccTime ;
	
	private float _m_fFirstAccSpeed ;
	private float _m_fSecAccSpeed ;
	
	private float _m_fContractTime ;
	private float _m_fContractDesSpeed ;
	private float _m_fContractSrcSpeed ;
	private bool  _m_bIsMid ;
	
	private TutorialMoveMaskElementType _m_eMaskElementType ;

	public 	ContractionController(float _startNum ,float _targetNum ,
	               float _srcSpeed ,float _totalTime , float _firstAccSpeedTime,
	               float _contractTime,float _contractSrcSpeed ,TutorialMoveMaskElementType _type)
	{
		_m_eMaskElementType = _type ;

		_m_fBinValue = _startNum ;
		_m_fTargetValue = _targetNum ;
		_m_fContractTime = _contractTime ;
		_m_fContractSrcSpeed = _contractSrcSpeed ;
		_m_bIsMid = (_m_eMaskElementType == TutorialMoveMaskElementType.MID) ;
		
		// Start time for curValue, which feeds the real time elapsed since construction into
		// getValueWithTimeTag.
		_m_fStartTimeTag = Time.realtimeSinceStartup ;
		
		_m_fSrcSpeed = _srcSpeed ;
		_m_fTotalTime = _totalTime ;
		_m_fFirstAccTime = _firstAccSpeedTime ;
		
		float _subtration = _m_fTargetValue - _m_fBinValue ;
		float _secAccTime = _m_fTotalTime - _m_fFirstAccTime ;
		
		// Deceleration that brings the contract speed to zero at half the contract time; speed 4
		// over time 2 gives 4, stopping after 1 second at 2 units out.
		_m_fContractDesSpeed = _m_fContractSrcSpeed / _contractTime * 2 ;
		
		if(0.0001f > _secAccTime)//x1=v1*t+0.5*v2*t*t ; x2=v1*t
		{
			_m_fSecAccSpeed = 0 ;
			_m_fFirstAccSpeed = 2 * ( _subtration - _m_fSrcSpeed * _m_fTotalTime) / (_m_fTotalTime * _m_fTotalTime) ;
		}
		else if(0.0001f > _m_fFirstAccTime)
		{
			// With no first phase the value only decelerates into the target, so the start speed
			// is replaced by the one this curve implies.
			_m_fFirstAccSpeed = 0 ;
			_m_fSecAccSpeed = - (2 * _subtration) / (_m_fTotalTime * _m_fTotalTime) ;
			_m_fSrcSpeed = - _m_fSecAccSpeed * _m_fTotalTime ;
		}
		else
		{
			// Both accelerations make the two phases meet in value and speed at the first-phase
			// time: 0 to 10, speed 0, total 2, first 1 gives -10 and 10, and both curves give 5
			// when t is 1.
			_m_fSecAccSpeed =  ( _m_fSrcSpeed * _m_fFirstAccTime - 2 * _subtration) / (_m_fTotalTime * _secAccTime) ;
			_m_fFirstAccSpeed = - (_m_fSecAccSpeed * _secAccTime + _m_fSrcSpeed) / _m_fFirstAccTime;
		}
		
	}

	public float getValueWithTimeTag(float _time)
	{
		if(_time >= _m_fTotalTime + _m_fContractTime)
			return _m_fTargetValue;


		//first acc
		if(_time < _m_fFirstAccTime )
		{
			float _subtrationValue = (_m_fSrcSpeed + 0.5f * _m_fFirstAccSpeed * _time) * _time ;
			return _m_fBinValue + _subtrationValue ;
		}
		//second acc
		else if(_m_fFirstAccTime < _time && _time < _m_fTotalTime)
		{
			// Counted back from the end, so the value lands on the target with zero speed.
			float _subTime = _m_fTotalTime - _time ;
			float _subtrationValue = 0.5f * _m_fSecAccSpeed * _subTime * _subTime ;
			return _m_fTargetValue + _subtrationValue ;
		}
		//contract
		else if(_time - _m_fTotalTime < _m_fContractTime / 2)
		{
			// MID moves up by twice the excursion; other types move down, clamped at zero.
			if(_m_bIsMid)
			{
				float _delta = _time - _m_fTotalTime ;
				return _m_fTargetValue + 2 * (_m_fContractSrcSpeed * _delta - 0.5f * _m_fContractDesSpeed * _delta * _delta) ;
			}
			else
			{
				float _delta = _time - _m_fTotalTime ;
				float _rtn = _m_fTargetValue - (_m_fContractSrcSpeed * _delta - 0.5f * _m_fContractDesSpeed * _delta * _delta) ;
				return _rtn > 0 ? _rtn : 0 ;
			}
		}
		//recontract
		else
		{
			// Mirrors time about the contract midpoint, so the second half retraces the first back
			// to the target.
			return getValueWithTimeTag(2 * _m_fTotalTime + _m_fContractTime - _time) ;
		}
	}

	public float curValue
	{
		get
		{
			float _time = Time.realtimeSinceStartup - _m_fStartTimeTag ;
			return getValueWithTimeTag(_time) ;
		}
	}

	public TutorialMoveMaskElementType getType()
	{
		return _m_eMaskElementType ;
	}

}

public class WCGGGUIWndOutCombatTutorial : _ATWCGGGUIWndTutoriallBase<WCGGGUIMonoTutorialWnd>
{
	public WCGGGUIWndOutCombatTutorial(string _assetPath, string _assetName) : base(_assetPath, _assetName){;}

	protected override void _onHideWnd ()
	{
		base._onHideWnd ();
		_discardMovementMask();
	}
	
	protected override void _stepCrossFade()
	{
		if(null == wnd)
			return ;
		//discard movement rect Element 
		_discardMovementMask();
		
		// When the finished step was the last one, the window is discarded and the tutorial scene
		// quit instead of entering a new step.
		_clearTutorialTrigger();
		if(null != _m_oCurStepObj)
		{
			
			_ExitCurStep();
			if(_checkEndofTutorial())
			{
				discard();
				_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneOutCombatTutorial>.instance.quitScene() ;
				return;
			}
		}
		
		_enterNewStep(true);
		
		// The new index needs a stepList entry with a stepDealFunc, or an error is logged and
		// nothing runs.
		if(null == wnd.stepList || null == wnd.stepList[_m_iCurStepIndex] || null == wnd.stepList[_m_iCurStepIndex].stepDealFunc)
		{
			Debug.LogError("can not find StepStr,check Monownd's stepList.");
			return ;
		}
		
		_dealStepStr(wnd.stepList[_m_iCurStepIndex].stepDealFunc);
	}

	protected override bool beforeEnterNewStep()
	{
		return true ;
	}

	protected override void afterEnterNewStep()
	{
		;
	}

}
