/*
 * Receives the save-client-data reply; after the null and error-code checks it takes no further
 * action on either outcome.
 */
using PelneVia;
using ZALSALIO;
using ZALSALIO.p011_ClientDataOp;

/// <summary>
/// 返回查询ClientData消息
/// </summary>
public class WCGGSSubDealer_011_002_ReqSaveClientData : WCGSubDealer<ZALSALIO_011_002_RetQueryClientData>
{

    protected override void _dealProtocolByLog(_IALProtocolDealer _dealer, ZALSALIO_011_002_RetQueryClientData _msg)
    {
        if (_msg == null)
        {
            return;
        }
        if (_msg.getErrorCode() != 0)
        {
            return;
        }
        
    }
}
