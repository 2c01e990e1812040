/*
 * Receives the reply to leaving a PVE level; the handler leaves the message unread and takes no
 * action.
 */
using UnityEngine;
using ZALSALIO;

public class WCGGSSubDealer_009_004_RetLeavePVELevel : WCGSubDealer<ZALSALIO.p009_LevelOp.ZALSALIO_009_004_RetLeavePVELevel>
{
	public WCGGSSubDealer_009_004_RetLeavePVELevel()
	{
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p009_LevelOp.ZALSALIO_009_004_RetLeavePVELevel _msg)
	{
	}
}
