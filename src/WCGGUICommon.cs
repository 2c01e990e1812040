/*
 * Static UI helpers for actor panels, navigation and battle entry. The property helpers pick an
 * icon, a name or a description for a panel property; for ATK and ARMOR they use the actor's
 * attack or defence type record instead of the property's own. isUnlock checks feature gating
 * before a view opens. switchStage and switchScene read the current stage and scene types, and
 * either act at once or queue work. The dungeon entry methods resolve dungeon and map records,
 * then open a loading mist scene; the battle stage is built once the mist is ready, and the mist
 * closes when the stage finishes initialising.
 */
using System;
using System.Collections.Generic;

public static class WCGGUICommon
{
	static System.Action rp;

	/// <summary>
	/// Returns null when the actor is null, or when the attack or defence type record for the actor
	/// is missing. _propertyRef is dereferenced, so it must not be null.
	/// </summary>
	public static WCGGSpriteIndex getIconSpriteIndex(this WCGPropertyRefObj _propertyRef, WCGActorRefObj _actorRef)
	{
		if (_actorRef == null)
		{
			return null;
		}
		WCGGSpriteIndex ret = null;
		// ATK and ARMOR icons depend on the actor's attack_type or defense_type, looked up in the
		// reference tables. Every other property uses the icon stored on the property itself.
		switch (_propertyRef.property_type)
		{
			case EWCGActorPanelPropertyType.ATK:
				WCGAttackTypeRefObj attackTypeRef = WCGSingleton<WCGRefCoreMgr>.instance.attackTypeMap.getRef((int)_actorRef.attack_type);
				if (attackTypeRef != null)
				{
					ret = attackTypeRef.icon;
				}
				break;

			case EWCGActorPanelPropertyType.ARMOR:
				WCGDefenceTypeRefObj defenceTypeRef = WCGSingleton<WCGRefCoreMgr>.instance.defenceTypeMap.getRef((int)_actorRef.defense_type);
				if (defenceTypeRef != null)
				{
					ret = defenceTypeRef.icon;
				}
				break;

			default:
				ret = _propertyRef.icon;
				break;
		}

		return ret;
	}

	//根据属性获取属性名称（不同单位会有差异）
	public static string getPropertyName(this WCGPropertyRefObj _propertyRef, WCGActorRefObj _actorRef)
	{
		// Starts empty, so a null actor or a missing type record yields an empty string rather
		// than null.
		string res = string.Empty;
		if (_actorRef == null)
		{
			return res;
		}
		switch (_propertyRef.property_type)
		{
			case EWCGActorPanelPropertyType.ATK:
				WCGAttackTypeRefObj attackTypeRef = WCGSingleton<WCGRefCoreMgr>.instance.attackTypeMap.getRef((int)_actorRef.attack_type);
				if (attackTypeRef != null)
				{
					// Names are passed through getLanguage, so the result is translated text.
					// getPropertyDesc returns its text without this step.
					res = WCGSingleton<WCGTextTranslate>.instance.getLanguage(attackTypeRef.name);
				}
				break;

			case EWCGActorPanelPropertyType.ARMOR:
				WCGDefenceTypeRefObj defenceTypeRef = WCGSingleton<WCGRefCoreMgr>.instance.defenceTypeMap.getRef((int)_actorRef.defense_type);
				if (defenceTypeRef != null)
				{
					res = WCGSingleton<WCGTextTranslate>.instance.getLanguage(defenceTypeRef.name);
				}
				break;

			default:
				res = WCGSingleton<WCGTextTranslate>.instance.getLanguage(_propertyRef.name);
				break;
		}

		return res;
	}

	//根据属性获取属性描述（不同单位会有差异）
	public static string getPropertyDesc(this WCGPropertyRefObj _propertyRef, WCGActorRefObj _actorRef)
	{
		// Follows the same ATK and ARMOR branching as getPropertyName. The desc and
		// property_introduce values are returned as stored, without translation.
		if (_actorRef == null)
		{
			return string.Empty;
		}
		string res = string.Empty;
		switch (_propertyRef.property_type)
		{
			case EWCGActorPanelPropertyType.ATK:
				WCGAttackTypeRefObj attackTypeRef = WCGSingleton<WCGRefCoreMgr>.instance.attackTypeMap.getRef((int)_actorRef.attack_type);
				if (attackTypeRef != null)
				{
					res = attackTypeRef.desc;
				}
				break;

			case EWCGActorPanelPropertyType.ARMOR:
				WCGDefenceTypeRefObj defenceTypeRef = WCGSingleton<WCGRefCoreMgr>.instance.defenceTypeMap.getRef((int)_actorRef.defense_type);
				if (defenceTypeRef != null)
				{
					res = defenceTypeRef.desc;
				}
				break;

			default:
				res = _propertyRef.property_introduce;
				break;
		}
		return res;
	}

	/// <summary>
	/// Maps each listed property type to the panel type with the same name; for example,
	/// EWCGPropertyType.CRIT_V becomes EWCGActorPanelPropertyType.CRIT_V. Any value not listed
	/// returns NONE.
	/// </summary>
	public static EWCGActorPanelPropertyType transformPropertyType(EWCGPropertyType _proType)
	{
		EWCGActorPanelPropertyType targetType = EWCGActorPanelPropertyType.NONE;
		switch (_proType)
		{
			case EWCGPropertyType.HP:
				targetType = EWCGActorPanelPropertyType.HP;
				break;
			case EWCGPropertyType.HP_PER:
				targetType = EWCGActorPanelPropertyType.HP_PER;
				break;
			case EWCGPropertyType.SP:
				targetType = EWCGActorPanelPropertyType.SP;
				break;
			case EWCGPropertyType.SP_PER:
				targetType = EWCGActorPanelPropertyType.SP_PER;
				break;
			case EWCGPropertyType.ATK:
				targetType = EWCGActorPanelPropertyType.ATK;
				break;
			case EWCGPropertyType.ATK_PER:
				targetType = EWCGActorPanelPropertyType.ATK_PER;
				break;
			case EWCGPropertyType.POW:
				targetType = EWCGActorPanelPropertyType.POW;
				break;
			case EWCGPropertyType.POW_PER:
				targetType = EWCGActorPanelPropertyType.POW_PER;
				break;
			case EWCGPropertyType.ARMOR:
				targetType = EWCGActorPanelPropertyType.ARMOR;
				break;
			case EWCGPropertyType.ARMOR_PER:
				targetType = EWCGActorPanelPropertyType.ARMOR_PER;
				break;
			case EWCGPropertyType.MAGIC_ARMOR:
				targetType = EWCGActorPanelPropertyType.MAGIC_ARMOR;
				break;
			case EWCGPropertyType.MAGIC_ARMOR_PER:
				targetType = EWCGActorPanelPropertyType.MAGIC_ARMOR_PER;
				break;
			case EWCGPropertyType.ARMOR_IGNORE:
				targetType = EWCGActorPanelPropertyType.ARMOR_IGNORE;
				break;
			case EWCGPropertyType.ARMOR_IGNORE_PER:
				targetType = EWCGActorPanelPropertyType.ARMOR_IGNORE_PER;
				break;
			case EWCGPropertyType.MAGIC_ARMOR_IGNORE:
				targetType = EWCGActorPanelPropertyType.MAGIC_ARMOR_IGNORE;
				break;
			case EWCGPropertyType.MAGIC_ARMOR_IGNORE_PER:
				targetType = EWCGActorPanelPropertyType.MAGIC_ARMOR_IGNORE_PER;
				break;
			case EWCGPropertyType.HEALED:
				targetType = EWCGActorPanelPropertyType.HEALED;
				break;
			case EWCGPropertyType.HEALED_PER:
				targetType = EWCGActorPanelPropertyType.HEALED_PER;
				break;
			case EWCGPropertyType.DMG_REDUCE:
				targetType = EWCGActorPanelPropertyType.DMG_REDUCE;
				break;
			case EWCGPropertyType.DMG_REDUCE_RATE:
				targetType = EWCGActorPanelPropertyType.DMG_REDUCE_RATE;
				break;
			case EWCGPropertyType.PHYS_REDUCE:
				targetType = EWCGActorPanelPropertyType.PHYS_REDUCE;
				break;
			case EWCGPropertyType.PHYS_REDUCE_RATE:
				targetType = EWCGActorPanelPropertyType.PHYS_REDUCE_RATE;
				break;
			case EWCGPropertyType.MAGIC_REDUCE:
				targetType = EWCGActorPanelPropertyType.MAGIC_REDUCE;
				break;
			case EWCGPropertyType.MAGIC_REDUCE_RATE:
				targetType = EWCGActorPanelPropertyType.MAGIC_REDUCE_RATE;
				break;
			case EWCGPropertyType.ATK_SPEED:
				targetType = EWCGActorPanelPropertyType.ATK_SPEED;
				break;
			case EWCGPropertyType.MOVE_SPEED:
				targetType = EWCGActorPanelPropertyType.MOVE_SPEED;
				break;
			case EWCGPropertyType.MOVE_SPEED_PER:
				targetType = EWCGActorPanelPropertyType.MOVE_SPEED_PER;
				break;
			case EWCGPropertyType.HP_STEAL:
				targetType = EWCGActorPanelPropertyType.HP_STEAL;
				break;
			case EWCGPropertyType.HP_STEAL_PER:
				targetType = EWCGActorPanelPropertyType.HP_STEAL_PER;
				break;
			case EWCGPropertyType.CRIT_V:
				targetType = EWCGActorPanelPropertyType.CRIT_V;
				break;
			case EWCGPropertyType.CRIT_PER:
				targetType = EWCGActorPanelPropertyType.CRIT_PER;
				break;
			case EWCGPropertyType.CRIT_DEF_V:
				targetType = EWCGActorPanelPropertyType.CRIT_DEF_V;
				break;
			case EWCGPropertyType.CRIT_DEF_PER:
				targetType = EWCGActorPanelPropertyType.CRIT_DEF_PER;
				break;
			case EWCGPropertyType.CRIT_DMG_PER:
				targetType = EWCGActorPanelPropertyType.CRIT_DMG_PER;
				break;
			case EWCGPropertyType.CRIT_DMG_DEF_PER:
				targetType = EWCGActorPanelPropertyType.CRIT_DMG_DEF_PER;
				break;
			case EWCGPropertyType.DODGE_V:
				targetType = EWCGActorPanelPropertyType.DODGE_V;
				break;
			case EWCGPropertyType.DODGE_PER:
				targetType = EWCGActorPanelPropertyType.DODGE_PER;
				break;
			case EWCGPropertyType.HIT_V:
				targetType = EWCGActorPanelPropertyType.HIT_V;
				break;
			case EWCGPropertyType.HIT_PER:
				targetType = EWCGActorPanelPropertyType.HIT_PER;
				break;
			case EWCGPropertyType.DEPLOY_TIME:
				targetType = EWCGActorPanelPropertyType.DEPLOY_TIME;
				break;
		}

		return targetType;
	}

	public static void switchStage(EWCGUIStageType _stageType, System.Action _action)
	{
		// If the requested stage is already current, the callback runs right away, because no
		// stage initialisation will happen to trigger it.
		if (_ATWCGBasicGameStage.curWCGGameStageType == _stageType)
		{
			if (_action != null)
			{
				_action();
			}

			return;
		}

		// Only MAIN is handled. For any other stage type nothing is entered and _action is never
		// invoked.
		if (_stageType == EWCGUIStageType.MAIN)
		{
			WCGGStageMain.instance.enterStage();
			if (_action != null)
			{
				// Registered after enterStage so that the callback runs once the main stage has
				// initialised, not before.
				WCGGStageMain.instance.regInitDelegate(_action);
			}
		}
	}

	public static void switchScene(EWCGUISceneType _sceneType, EWCGUIViewType _viewType = EWCGUIViewType.DEFAULT)
	{
		// When the scene is already current, only the view change is applied; _dealViewType does
		// this only when that scene is MAIN.
		if (_AWCGBasicUIScene.curWCGUISceneType == _sceneType)
		{
			_dealViewType(_viewType);
			return;
		}

		if (_sceneType == EWCGUISceneType.MAIN)
		{
			// The switch is queued through the UI queue manager rather than done immediately, so
			// it runs in queue order with other UI nodes.
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(_viewType));
		}
		else if (_sceneType == EWCGUISceneType.TEAM)
		{
		}
		else
		{
			UnityEngine.Debug.Log("switchScene to " + _sceneType + ", _viewType:  " + _viewType);
		}
	}

	public static bool isUnlock(EWCGUIViewType _viewType)
	{
		EWCGLockFuncType funcType = EWCGLockFuncType.NONE;
		// Several views can share one lock function; for example, all five SHOP_* views are gated
		// by EWCGLockFuncType.SHOP. Views not listed keep NONE and always count as unlocked.
		switch (_viewType)
		{
			case EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_READY:
			case EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_SELECT:
			case EWCGUIViewType.CUSTON_BATTLE_VIEWTYPE_ROOM_LIST:
			{
				funcType = EWCGLockFuncType.CUSTOM_1V1;
				break;
			}
			case EWCGUIViewType.QUALIFYING:
			{
				funcType = EWCGLockFuncType.QUALIFYING_3V3;
				break;
			}
			case EWCGUIViewType.LIVE:
			{
				funcType = EWCGLockFuncType.VIDEO;
				break;
			}
			case EWCGUIViewType.SHOP_SUMMON:
			case EWCGUIViewType.SHOP_GEM:
			case EWCGUIViewType.SHOP_GIFT:
			case EWCGUIViewType.SHOP_RECHARGE:
			case EWCGUIViewType.SHOP_DAILY:
			{
				funcType = EWCGLockFuncType.SHOP;
				break;
			}
			case EWCGUIViewType.FRIEND:
			{
				funcType = EWCGLockFuncType.FRIEND;
				break;
			}
			case EWCGUIViewType.CARD_ATLAS:
			{
				funcType = EWCGLockFuncType.CARD;
				break;
			}
			case EWCGUIViewType.BATTLE_RECORD:
			{
				funcType = EWCGLockFuncType.BATTLE_RECORD;
				break;
			}
			case EWCGUIViewType.TASK:
			{
				funcType = EWCGLockFuncType.DAILY_TASK;
				break;
			}
			case EWCGUIViewType.EQUITABLE_ARENA:
			{
				funcType = EWCGLockFuncType.EQUITABLE_ARENA;
				break;
			}
			case EWCGUIViewType.ACTIVITY:
			{
				funcType = EWCGLockFuncType.ACTIVITY;
				break;
			}
			case EWCGUIViewType.ACHIEVEMENT:
			{
				funcType = EWCGLockFuncType.ACHIEVEMENT;
				break;
			}
			case EWCGUIViewType.BAG:
			{
				funcType = EWCGLockFuncType.BAG;
				break;
			}
			case EWCGUIViewType.GROW_UP:
			{
				funcType = EWCGLockFuncType.GROWTH;
				break;
			}
			case EWCGUIViewType.GUILD:
			{
				funcType = EWCGLockFuncType.GUILD;
				break;
			}
			default:
			{
				break;
			}
		}

		if (funcType != EWCGLockFuncType.NONE && !WCGSingleton<WCGUnlockFuncMgr>.instance.isUnlock(funcType))
		{
			// The tip text comes from a translation key built from the enum name, for example
			// "#*unlock_soon_SHOP", and is formatted with the unlock level from the unlock
			// manager.
			WCGGGUIWndCenterTips.instance.showTextInfo(String.Format(WCGSingleton<WCGTextTranslate>.instance.getLanguage("#*unlock_soon_" + funcType), WCGSingleton<WCGUnlockFuncMgr>.instance.getUnlockLevel(funcType)));
			return false;
		}

		return true;
	}

	static void _dealViewType(EWCGUIViewType _viewType)
	{
		if (_AWCGBasicUIScene.curWCGUISceneType == EWCGUISceneType.MAIN)
		{
			WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(new WCGGUIWndQueueMainReuseNode(_viewType));
		}
	}

	/// <summary>
	/// A null or empty string gives DEFAULT. Otherwise the name is parsed case-insensitively, and
	/// Enum.Parse throws if the name matches no member.
	/// </summary>
	static EWCGUIViewType _getViewType(string _viewType)
	{
		if (string.IsNullOrEmpty(_viewType))
		{
			return EWCGUIViewType.DEFAULT;
		}

		return (EWCGUIViewType)Enum.Parse(typeof(EWCGUIViewType), _viewType, true);
	}

	public static void enterDungeon(long _dungeonId, EWCGGUIDungeonType _dungeonType)
	{
		// A missing dungeon record is logged and stops entry. The map record is not checked here
		// and may be null when it is passed on.
		WCGDungeonRefObj dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_dungeonId);
		if (dungeonRef == null)
		{
			UnityEngine.Debug.LogError("Can not Find dungeon ref for id: " + _dungeonId);
			return;
		}

		WCGMapRefObj mapRef = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(dungeonRef.mapId);
		enterDungeon(dungeonRef, mapRef, _dungeonType);
	}

	public static void enterDungeon(WCGDungeonRefObj _dungeonRef, WCGMapRefObj _mapRef, EWCGGUIDungeonType _dungeonType)
	{
		if (_dungeonRef == null)
		{
			UnityEngine.Debug.LogError("dungeon ref is Null");
			return;
		}

		// The map is looked up again by mapId and checked here. onPVETestFight is still given the
		// _mapRef argument, and it returns early when that argument is null.
		WCGMapRefObj mapRef = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_dungeonRef.mapId);
		if (mapRef == null)
		{
			UnityEngine.Debug.LogError("Can not Find map ref for id: " + _dungeonRef.mapId);
			return;
		}

		// Only RACE_TEST and PVE_TEST start a battle. PVP and CUSTOM_BATTLE fall through without
		// any action.
		switch (_dungeonType)
		{
			case EWCGGUIDungeonType.RACE_TEST:
				{
					onRaceTestFight(_dungeonRef.id);
				}
				break;

			case EWCGGUIDungeonType.PVE_TEST:
				{
					onPVETestFight(_dungeonRef, _mapRef);
				}
				break;

			case EWCGGUIDungeonType.PVP:
				break;

			case EWCGGUIDungeonType.CUSTOM_BATTLE:
				break;
		}
	}

	/// <summary>
	/// _groupId defaults to 2 and is used both as the AI's group and as the group passed on to the
	/// fight.
	/// </summary>
	public static void enterAIDungeon(long _dungeonId, EWCGGUIDungeonType _dungeonType, long _aiId, long _raceId, int _groupId = 2)
	{
		WCGDungeonRefObj dungeonRef = WCGSingleton<WCGRefCoreMgr>.instance.dungeonMap.getRef(_dungeonId);
		if (dungeonRef == null)
		{
			UnityEngine.Debug.LogError("Can not Find dungeon ref for id: " + _dungeonId);
			return;
		}

		WCGMapRefObj mapRef = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(dungeonRef.mapId);
		enterAIDungeon(dungeonRef, mapRef, _dungeonType, _aiId, _raceId, _groupId);
	}

	public static void enterAIDungeon(WCGDungeonRefObj _dungeonRef, WCGMapRefObj _mapRef, EWCGGUIDungeonType _dungeonType
		, long _aiId, long _raceId, int _groupId = 2)
	{
		if (_dungeonRef == null)
		{
			UnityEngine.Debug.LogError("dungeon ref is Null");
			return;
		}

		WCGMapRefObj mapRef = WCGSingleton<WCGRefCoreMgr>.instance.mapMap.getRef(_dungeonRef.mapId);
		if (mapRef == null)
		{
			UnityEngine.Debug.LogError("Can not Find map ref for id: " + _dungeonRef.mapId);
			return;
		}

		WCGAIRefObj aiRef = WCGSingleton<WCGRefCoreMgr>.instance.aiMap.getRef(_aiId);
		if(aiRef == null)
		{
			UnityEngine.Debug.LogError("找不到对应的WCGAIRefObj, _aiId: " + _aiId);
			return;
		}

		List<PVEAiPlayerInfo> aiInfos = new List<PVEAiPlayerInfo>();
		// The AI player's id is the local account UID plus one (for example, UID 1000 gives 1001),
		// so it differs from the player's own id. Its actor and hero counts come from the dungeon
		// record.
		aiInfos.Add(new PVEAiPlayerInfo(WCGSingleton<LANRARIAAccountMgr>.instance.UID + 1, _raceId, _groupId, _dungeonRef.ai_fight_actor_count
		                                ,_dungeonRef.ai_fight_hero_count, aiRef));
		onPVETestFight(_dungeonRef, _mapRef, _groupId, aiInfos);
	}

	public static void onRaceTestFight(long _dungeonId)
	{
		// The mist scene is entered first, and the battle stage is created only from its init
		// delegate. Building the battle before the mist is ready would show loading without the
		// cover.
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
		_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(() =>
		{
			WCGGStageBattleTest battleStage = WCGGStageBattleTest.enterBattleStage(_dungeonId);
			// The mist is closed only after the battle stage reports that it has initialised.
			battleStage.regInitDelegate(() =>
			{
				_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene();
			});
		});
	}

	public static void onPVETestFight(WCGDungeonRefObj _dungeonRef, WCGMapRefObj _mapRef, int groupID = 0, List<PVEAiPlayerInfo> _aiPlayerInfoList = null)
	{
		// Nothing happens when either record is null, so callers get no error log from this
		// method.
		if (_dungeonRef == null || _mapRef == null)
		{
			return;
		}

		// Dungeons with a preset team build the team from the dungeon's race, team config, actor
		// and hero fields, and go straight to battle without the team editor.
		if(_dungeonRef.hasBattleTeamConfig())
		{
			LANRARIABattleTeamInfo _teamInfo = new LANRARIABattleTeamInfo();
			_teamInfo.setRaceId(_dungeonRef.select_race);
			_teamInfo.setTeamConfigID(_dungeonRef.team_config_id);
			_teamInfo.setActorIds(_dungeonRef.select_actor);
			_teamInfo.setHeroIds(_dungeonRef.select_hero);

			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(() =>
			{
				WCGGStageBattleSingle battleStage = WCGGStageBattleSingle.enterBattleStage(_teamInfo, _dungeonRef, 1, _dungeonRef.dungeon_battle_level, _aiPlayerInfoList);
				battleStage.regInitDelegate(() =>
				{
					_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene();
				});
			});
		}
		else
		{
			// Otherwise the team editor opens. The first callback queues the main state node; the
			// second receives the chosen team and runs the same mist-then-battle sequence as the
			// preset-team branch.
			_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneTeamEditor>.instance.EnterScene(_dungeonRef, () =>
			{
				WCGSingleton<WCGGUIQueueMgr>.instance.AddNode(WCGGUIWndQueueMainStateNode.instance);
			}
			, (LANRARIABattleTeamInfo _teamInfo) =>
			{
				_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.enterScene();
				_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.regInitDelegate(() =>
				{
					if (_dungeonRef == null)
					{
						return;
					}
					WCGGStageBattleSingle battleStage = WCGGStageBattleSingle.enterBattleStage(_teamInfo, _dungeonRef, 1, _dungeonRef.dungeon_battle_level, _aiPlayerInfoList);
					battleStage.regInitDelegate(() =>
					{
						_ATWCGBasicAdditionUIScene<WCGGGUIAddSceneLoadingMist>.instance.quitScene();
					});
				});
			}, true, 0L, false);
		}
	}

	public static void onPVPFight()
	{

	}
}
