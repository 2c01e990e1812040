/*
 * Holds the battle's participants and answers lookups by map group, group id or uid, each
 * returning the first match. RegPlayer recomputes whether every participant other than the local
 * player is AI. Voice setting changes go to the matching participant, then onPlayerVoiceSettingChg
 * is raised.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 战斗相关信息
/// </summary>
public class WCGBattleInfo
{
		public Action onPlayerVoiceSettingChg;
        
		//玩家信息列表
		public List<_AWCGOpponent> opponentList = new List<_AWCGOpponent> ();
		//除了自己以为都是Robot
		private bool _m_bIsExceptSlefAllRobot = false;

		public WCGBattleInfo ()
		{
		}

		public bool IsExceptSlefAllRobot { get { return _m_bIsExceptSlefAllRobot; } }

		public _AWCGOpponent GetPlayer (WCGMapGroupObj _group)
		{
				for (int a = 0; a < opponentList.Count; a++) {
						if (opponentList [a].groupObj == _group) {
								return opponentList [a];
						}
				}
				return null;
		}

		/// <summary>
		/// An empty list yields true. Null entries are ignored, and any entry that is neither the
		/// current player nor AI makes the flag false.
		/// </summary>
		private void _checkExcSelfAllRobot ()
		{
				_AWCGOpponent _Opponent;
				if (null == opponentList) {
						_m_bIsExceptSlefAllRobot = false;
						return;
				}
				for (int i = 0; i < opponentList.Count; i++) {
						_Opponent = opponentList [i];
						if (_Opponent == null) {
								continue;
						}
						if (false == _Opponent.isCurPlayer && false == _Opponent.IsAi) {
								_m_bIsExceptSlefAllRobot = false;
								return;
						}
				}
				_m_bIsExceptSlefAllRobot = true;
						
		}

		public _AWCGOpponent GetPlayer (int _groupId)
		{
				for (int a = 0; a < opponentList.Count; a++) {
						if (opponentList [a].groupObj.id == _groupId) {
								return opponentList [a];
						}
				}
				return null;
		}

		public _AWCGOpponent GetPlayer (long _uid)
		{
				for (int a = 0; a < opponentList.Count; a++) {
						if (opponentList [a].uid == _uid) {
								return opponentList [a];
						}
				}
				return null;
		}

		/// <summary>
		/// Adding to the public opponentList directly skips this recomputation, so
		/// IsExceptSlefAllRobot would not reflect the new entry.
		/// </summary>
		public void RegPlayer (_AWCGOpponent _player)
		{
				opponentList.Add (_player);
				_checkExcSelfAllRobot ();
		}

		/// <summary>
		/// When no uid matches, the first participant's group is returned instead of null.
		/// </summary>
		public WCGMapGroupObj GetMapGroupObj (long _uid)
		{
				if (null == opponentList) {
						return null;
				}
				for (int a = 0; a < opponentList.Count; a++) {
						if (opponentList [a].uid == _uid) {
								return opponentList [a].groupObj;
						}
				}
				return opponentList [0].groupObj;
		}

		public bool isSelfBattlePlayer (long _uid)
		{
				if (null == opponentList) {
						return false;
				}
				for (int a = 0; a < opponentList.Count; a++) {
						if (opponentList [a].uid == _uid) {
								return true;
						}
				}
				return false;
		}

		/// <summary>
		/// Stops at the first entry flagged as current player. If none is flagged, the result comes
		/// from the last entry, or is null when that entry is null.
		/// </summary>
		public WCGMapGroupObj GetMapGroupObj ()
		{
				if (null == opponentList || opponentList.Count == 0) {
						return null;
				}
				_AWCGOpponent opponent = null;
				for (int a = 0; a < opponentList.Count; a++) {
						opponent = opponentList [a];
						if (opponent == null) {
								continue;
						}
						if (opponent.isCurPlayer) {
								break;
						}
				}
				return opponent == null ? null : opponent.groupObj;
		}

		/// <summary>
		/// With no break, the last participant with the uid receives the setting; the event fires
		/// only when one was found.
		/// </summary>
		public void PlayerVoiceSettingChg (long _uid, Common.Common_VoiceSetting _voiceSetting)
		{
				_AWCGOpponent player = null;
				for (int a = 0; a < opponentList.Count; a++) {
						if (opponentList [a].uid == _uid) {
								player = opponentList [a];
						}
				}
				if (null == player) {
						return;
				}
				player.voiceSettingChg (_voiceSetting);
				if (null != onPlayerVoiceSettingChg) {
						onPlayerVoiceSettingChg ();
				}
		}
}
