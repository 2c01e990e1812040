/*
 * Handles the cancel-queue reply from the login server; the handler body is empty, so the message
 * is ignored.
 */
using WCGLS2GC.p001_BasicOp;
using PelneVia;
using GarvaFen;
using UnityEngine;

/// <summary>
/// 返回取消队列结果
/// </summary>
public class WCGLSSubDealer_001_003_CancelQueueRes : WCGSubDealer<WCGLS2GC_001_003_CancelQueueRes>
{
	public WCGLSSubDealer_001_003_CancelQueueRes()
	{}

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, WCGLS2GC_001_003_CancelQueueRes _msg)
    {
	}
}
