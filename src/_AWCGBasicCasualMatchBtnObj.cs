/*
 * The per-mode contract for casual match buttons. WCGCasualMatchBtnDealerMgr asks it for open and
 * lock state, forbidden status and durations, and passes it the clicks.
 */
using UnityEngine;

public abstract class _AWCGBasicCasualMatchBtnObj
{

	public abstract int getCloseDuration( WCGCasualRef _casualRef );
	public abstract int getOpenDuration( WCGCasualRef _casualRef );
	public abstract void OnBtnClicked( WCGCasualRef _casualRef , bool _directEnterMatch);
	public abstract EWCGUnlockType getLockState( WCGCasualRef _casualRef );
	public abstract bool isForbidden( WCGCasualRef _casualRef );
	public abstract bool isOpen( WCGCasualRef _casualRef );
	
}
