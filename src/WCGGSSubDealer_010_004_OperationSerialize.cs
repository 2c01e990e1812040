/*
 * Handles the server's result for an uploaded battle operation. On success a ClientOpSucCommand
 * holding the logic time, own group id and operation serial is queued in the battle manager; on
 * failure the operation manager is told and a translated tip is shown.
 */
using UnityEngine;
using ZALSALIO;

//操作上传成功下传该操作的序列化 后  回滚 操作缓冲队列
public class WCGGSSubDealer_010_004_OperationSerialize : WCGSubDealer<ZALSALIO.p010_BattleOp.ZALSALIO_010_004_ClientOpRet>
{
	public WCGGSSubDealer_010_004_OperationSerialize()
	{		
	}
	
	//处理操作 
	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p010_BattleOp.ZALSALIO_010_004_ClientOpRet _msg)
	{
		if(_AWCGGStageBattle.instance == null){
			return;
		}
		//应该检查 下 指令 的错误信息
		if(_msg.getErrCode() == 0){
			
			// Without an own team there is no group id, so the success result is dropped.
			if(_AWCGGStageBattle.instance.BattleMgr.SelfTeam != null){
				_AWCGGStageBattle.instance.BattleMgr.AddServerCommand(new ClientOpSucCommand(_msg.getLogicTimeMS(), _AWCGGStageBattle.instance.BattleMgr.SelfTeam.GroupObj.id, _msg.getClientOpSerialize()));
			}
		}else{
			
			WCGSingleton<WCGPlayerOperationMgr>.instance.Fail(_msg.getClientOpSerialize());
			
			//颜色 打印文本
			_AWCGGStageBattle.instance.noticeTextInfo(_checkTip(_msg.getErrCode()) );
		}
	}

	/// <summary>
	/// Error 215 has its own text; any other code is appended to a general text, e.g. 300 gives
	/// that text followed by 300.
	/// </summary>
	private string _checkTip(long _errcode){
		if(_errcode == 215L){
			return WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*COMBATOPERATIONERROR_215");
		}else{
			return WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*COMBATOPERATIONERROR") + _errcode;
		}

	}
}
