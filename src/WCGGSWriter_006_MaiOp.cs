/*
 * Builds the client request objects for mail operations, and each factory returns a fresh request.
 * The list, quick pick-up and quick delete requests carry no fields. Read, pick-up and delete
 * carry only the single mail id they are given, and nothing here sends a request or checks an id.
 */
using UnityEngine;
using Common;
using OBLANOR;
using OBLANOR.p006_MailOp;

/// <summary>
/// 封装C2GS沙箱敏感协议，模块6
/// C2GS:Mai Op
/// </summary>
public static class WCGGSWriter_006_MaiOp {
	
	//__BEGIN__GEN_SERVICE_006_MaiOp_HERE__
    public static OBLANOR_006_001_ReqMailList make_001_ReqMailList() {
        OBLANOR_006_001_ReqMailList obj_6001 = new OBLANOR_006_001_ReqMailList();
        return obj_6001;
    }

    /// <summary>
    /// The mail id is passed through unchanged, and zero or negative values are not rejected here.
    /// </summary>
    public static OBLANOR_006_002_ReqReadMail make_002_ReqReadMail(long _mailID) {
        OBLANOR_006_002_ReqReadMail obj_6002 = new OBLANOR_006_002_ReqReadMail();
        obj_6002.setMailId(_mailID);
        return obj_6002;
    }

    public static OBLANOR_006_003_ReqPickUpMail make_003_ReqPickUpMail(long _mailID) {
        OBLANOR_006_003_ReqPickUpMail obj_6003 = new OBLANOR_006_003_ReqPickUpMail();
        obj_6003.setMailId(_mailID);
        return obj_6003;
    }

    public static OBLANOR_006_004_ReqQuickPickUpMail make_004_ReqQuickPickUpMail() {
        OBLANOR_006_004_ReqQuickPickUpMail obj_6004 = new OBLANOR_006_004_ReqQuickPickUpMail();
        return obj_6004;
    }

    /// <summary>
    /// This request has the same single-field shape as the read and pick-up requests, so the three
    /// differ only in request type.
    /// </summary>
    public static OBLANOR_006_005_ReqDelMail make_005_ReqDelMail(long _mailID) {
        OBLANOR_006_005_ReqDelMail obj_6005 = new OBLANOR_006_005_ReqDelMail();
        obj_6005.setMailId(_mailID);
        return obj_6005;
    }

    public static OBLANOR_006_006_ReqQuickDelMail make_006_ReqQuickDelMai() {
        OBLANOR_006_006_ReqQuickDelMail obj_6006 = new OBLANOR_006_006_ReqQuickDelMail();
        return obj_6006;
    }

	//__END__GEN_SERVICE_006_MaiOp_HERE__
}// end of WCGGSWriter_006_MaiOp
