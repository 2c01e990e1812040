/*
 * Handles the enter-queue message from the login server with an empty handler, so the message has
 * no effect.
 */
using WCGLS2GC.p001_BasicOp;
using PelneVia;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 进入队列
/// </summary>
public class WCGLSSubDealer_001_004_EnterQueue : WCGSubDealer<WCGLS2GC_001_004_EnterQueue>
{
	public WCGLSSubDealer_001_004_EnterQueue()
	{}

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, WCGLS2GC_001_004_EnterQueue _msg)
	{
	}
}
