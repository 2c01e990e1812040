/*
 * Receives the reply to committing a PVE battle; the handler reads nothing from the message and
 * does nothing with it.
 */
using UnityEngine;
using ZALSALIO;

public class WCGGSSubDealer_009_003_RetCommitPVEBattle : WCGSubDealer<ZALSALIO.p009_LevelOp.ZALSALIO_009_003_RetCommitPVEBattle>
{
	public WCGGSSubDealer_009_003_RetCommitPVEBattle()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p009_LevelOp.ZALSALIO_009_003_RetCommitPVEBattle _msg)
	{
	}
}
