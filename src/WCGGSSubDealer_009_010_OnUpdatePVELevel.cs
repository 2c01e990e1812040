/*
 * Receives the PVE level update notice; the handler body is empty, so the notice has no effect
 * here.
 */
using UnityEngine;
using ZALSALIO;

public class WCGGSSubDealer_009_010_OnUpdatePVELevel : WCGSubDealer<ZALSALIO.p009_LevelOp.ZALSALIO_009_010_OnUpdatePVELevel>
{
	public WCGGSSubDealer_009_010_OnUpdatePVELevel()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p009_LevelOp.ZALSALIO_009_010_OnUpdatePVELevel _msg)
	{
	}
}
