/*
 * Handles the queue-head index reply from the login server; the handler body is empty, so the
 * value is dropped.
 */
using WCGLS2GC.p001_BasicOp;
using PelneVia;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 返回当前队列头序号
/// </summary>
public class WCGLSSubDealer_001_005_RetQueueHeadIdx : WCGSubDealer<WCGLS2GC_001_005_RetQueueHeadIdx>
{
	public WCGLSSubDealer_001_005_RetQueueHeadIdx()
	{}

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, WCGLS2GC_001_005_RetQueueHeadIdx _msg)
    {
	}
}
