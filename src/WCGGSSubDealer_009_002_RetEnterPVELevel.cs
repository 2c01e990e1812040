/*
 * Checks the reply to entering a PVE level: a nonzero error code is written to the Unity error
 * log, and a zero code leads to no further action.
 */
using UnityEngine;
using ZALSALIO;

public class WCGGSSubDealer_009_002_RetEnterPVELevel : WCGSubDealer<ZALSALIO.p009_LevelOp.ZALSALIO_009_002_RetEnterPVELevel>
{
	public WCGGSSubDealer_009_002_RetEnterPVELevel()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p009_LevelOp.ZALSALIO_009_002_RetEnterPVELevel _msg)
	{
		if(_msg.getErrorCode() != 0){
			Debug.LogError("retEnterPVELevel error! Error Code :" + _msg.getErrorCode());
		    return;
		}
	}
}
