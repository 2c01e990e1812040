/*
 * Applies the full battle state sent on reconnect. The player state machine must first accept a
 * move to battle state, or the message is dropped. The zipped battle info is unpacked with the
 * SevenZip decoder into a fresh CurBattleInfo; a running battle is resynced from it, otherwise a
 * battle is begun from it. In both cases, when the game setting asks for it, the raw message is
 * first saved to a timestamped reconnect file.
 */
using ZALSALIO;
using System.IO;
using GarvaFen;
using System;
using UnityEngine;

//这里处理的是 重新连接 的数据
public class WCGGSSubDealer_010_002_CurBattleInfo : WCGSubDealer<ZALSALIO.p010_BattleOp.ZALSALIO_010_002_RetCurBattleInfo>
{
	public WCGGSSubDealer_010_002_CurBattleInfo()
	{		
	}

	protected sealed override void _dealProtocolByLog(PelneVia._IALProtocolDealer _dealer, ZALSALIO.p010_BattleOp.ZALSALIO_010_002_RetCurBattleInfo _msg)
	{
		//如果这里不能回退，就返回。（比如正在进入新场景）
		if(!WCGSingleton<WCGPlayerMgr>.instance.playerInfo.playerStateMachine.tryChgToState(new WCGPlayerBattleState(0L))){
			return;
		}
		// A running battle is resynced in place; otherwise the cached state starts the battle,
		// which is the path taken after the init handler requests state for a late start.
		if (_AWCGGStageBattle.instance.BattleMgr.isBattleStart)
		{
			if(WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.showDebug){
			}

			if(WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.outputReconnectFile){
				string bfile;
				if(Directory.Exists(WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.outputReconnectFilePath)){
					// The name carries the time to the second in yy-MM-dd-HH-mm-ss form, so two
					// dumps in the same second reuse one name and the older file is deleted below.
					bfile = WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.outputReconnectFilePath + "/reconnect_" + DateTime.Now.ToString("yy-MM-dd-HH-mm-ss");
				}
				else{
					bfile = Application.persistentDataPath + "/WCGBattleLog/reconnect_" + DateTime.Now.ToString("yy-MM-dd-HH-mm-ss");
				}
				
				if(File.Exists(bfile)){
					File.Delete(System.IO.Path.GetFullPath(bfile));
				}
				// Needed when the default path is used, because File.WriteAllBytes does not create
				// missing folders.
				if(!Directory.Exists(Application.persistentDataPath + "/WCGBattleLog")){
					Directory.CreateDirectory(Application.persistentDataPath + "/WCGBattleLog");
				}
				File.WriteAllBytes( bfile , _msg.makePackage());
			}

			ZALSALIO.p010_BattleOp.ZALSALIO_010_002_CurBattleInfo _c = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_CurBattleInfo();
			//接收数据
			_c.readPackage(WCGSingleton<SevenZipTransition>.instance.Decoder(_msg.getZippedBattleInfo()));
			////reSyncBattleByCache
			WCGGStageBattleFight _bfight = _AWCGGStageBattle.instance as WCGGStageBattleFight;
			if(_bfight != null){
				_bfight.reSyncBattleByCache(_c);
			}
		}
		else
		{
			if(WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.outputReconnectFile){
				string bfile;
				if(Directory.Exists(WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.outputReconnectFilePath)){
					bfile = WCGSingleton<WCGGame>.instance.mainCamera.wcgGameSetting.outputReconnectFilePath + "/reconnect_" + DateTime.Now.ToString("yy-MM-dd-HH-mm-ss");
				}
				else{
					bfile = Application.persistentDataPath + "/WCGBattleLog/reconnect_" + DateTime.Now.ToString("yy-MM-dd-HH-mm-ss");
				}
				
				if(File.Exists(bfile)){
					File.Delete(System.IO.Path.GetFullPath(bfile));
				}
				if(!Directory.Exists(Application.persistentDataPath + "/WCGBattleLog")){
					Directory.CreateDirectory(Application.persistentDataPath + "/WCGBattleLog");
				}
				File.WriteAllBytes( bfile , _msg.makePackage());
			}
			
			ZALSALIO.p010_BattleOp.ZALSALIO_010_002_CurBattleInfo _c = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_CurBattleInfo();
			//接收数据
			_c.readPackage(WCGSingleton<SevenZipTransition>.instance.Decoder(_msg.getZippedBattleInfo()));
			WCGGStageBattleFight _bfight = _AWCGGStageBattle.instance as WCGGStageBattleFight;
			if(_bfight != null){
				_bfight.beginBattleByCache(_c);
			}
		}
	}
}
