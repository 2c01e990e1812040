/*
 * Receives the PVE level list reply but takes no action on it, since the handler body is empty.
 */
using UnityEngine;
using ZALSALIO;

public class WCGGSSubDealer_009_001_RetPVELevelList : WCGSubDealer<ZALSALIO.p009_LevelOp.ZALSALIO_009_001_RetPVELevelList>
{
	public WCGGSSubDealer_009_001_RetPVELevelList()
	{
		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p009_LevelOp.ZALSALIO_009_001_RetPVELevelList _msg)
	{
	}
}
