/*
 * Keeps one team's roster of actor logic objects, a hero-only sublist, a running population total
 * and the currently selected actor. Actors enter through initAddActor during setup or AddActor at
 * runtime, and leave through RemoveActor. The last two also tell the owning team that population
 * changed. All three paths update the list, the hero list and the total together so they stay in
 * step. Lookup and counting helpers scan the list in insertion order and return the first match or
 * a tally.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class WCGActorLogicMgr
{
		/// <summary>
		/// Invoked at the end of every setSelectActor call, including when the selection is cleared
		/// to null.
		/// </summary>
		public System.Action<WCGActorLogic> onSelectActorLogic;
				//选中Actor逻辑
		private List<WCGActorLogic> _m_lActorList = new  List<WCGActorLogic> (); 
		private List<WCGActorLogic> _m_lHeroList = new List<WCGActorLogic> ();
    
		private WCGBattleTeam _m_sTeam;
		private long _m_lPopulationCount;
		/// <summary>
		/// Currently selected actor; null when nothing is selected or after Clear.
		/// </summary>
		private WCGActorLogic _m_aActorLogic;

		public WCGActorLogicMgr (WCGBattleTeam _team)
		{
				_m_sTeam = _team;
				onSelectActorLogic = null;
		}
    
		public int Count { get { return _m_lActorList.Count; } }

		public WCGActorLogic this [int i] { get { return _m_lActorList [i]; } }

		public long PopulationCount { get { return _m_lPopulationCount; } }

		public WCGActorLogic SelectActorLogic { get { return _m_aActorLogic; } }

		/// <summary>
		/// Deselects the old actor's view before selecting the new one, so reselecting the same
		/// actor replays its select animation. View calls are skipped when ActorView is null, but
		/// the callback still fires.
		/// </summary>
		public void setSelectActor (WCGActorLogic _actor)
		{
				if (null != _m_aActorLogic && null != _m_aActorLogic.ActorView) {
						_m_aActorLogic.ActorView.unSelectOrUnAvailableAnim ();
				}
				_m_aActorLogic = _actor;
				if (null != _m_aActorLogic && null != _m_aActorLogic.ActorView) {
						_m_aActorLogic.ActorView.beSelectAnim ();
						_m_aActorLogic.setSelect ();
				}
				if (null != onSelectActorLogic) {
						onSelectActorLogic (_m_aActorLogic);
				}
		}

		/// <summary>
		/// Setup variant of AddActor: updates the list, hero list and population the same way but
		/// does not call executePopulationChg on the team.
		/// </summary>
		public void initAddActor (WCGActorLogic _actor)
		{
				_m_lActorList.Add (_actor);
				if (_actor.ActorRef.actor_type == EWCGActorType.HERO) {
						_m_lHeroList.Add (_actor);
				}
				_m_lPopulationCount += _actor.ActorLevel.cost_population;
		}

		public void AddActor (WCGActorLogic _actor)
		{
				_m_lActorList.Add (_actor);
				if (_actor.ActorRef.actor_type == EWCGActorType.HERO) {
						_m_lHeroList.Add (_actor);
				}
				_m_lPopulationCount += _actor.ActorLevel.cost_population;
				_m_sTeam.executePopulationChg ();
		}

		/// <summary>
		/// Returns false and leaves the population untouched when the actor is not in the list. The
		/// hero list is only touched after a successful removal, so the two lists keep matching.
		/// </summary>
		public bool RemoveActor (WCGActorLogic _actor, long _timeline)
		{
				if (_m_lActorList.Remove (_actor)) {
						if (_actor.ActorRef.actor_type == EWCGActorType.HERO) {
								_m_lHeroList.Remove (_actor);
						}
						_m_lPopulationCount -= _actor.ActorLevel.cost_population;
						_m_sTeam.executePopulationChg ();
						return true;
				}
				return false;
		}

		/// <summary>
		/// Searches only the hero sublist, so a non-hero with the same id is never returned.
		/// </summary>
		public WCGActorLogic getHeroActor (long _id)
		{
				for (int a = 0; a < _m_lHeroList.Count; a++) {
						if (_m_lHeroList [a].ActorRef.id == _id) {
								return _m_lHeroList [a];
						}
				}
				return null;
		}

		/// <summary>
		/// Matches by reference equality of the level object and returns the earliest-added actor
		/// that has it.
		/// </summary>
		public WCGActorLogic getFirstActor (WCGActorLevel _actor)
		{
				if (null == _actor) {
						return null;
				}
				for (int a = 0; a < _m_lActorList.Count; a++) {
						if (_m_lActorList [a].ActorLevel == _actor) {
								return _m_lActorList [a];
						}
				}
				return null;
		}

		public WCGActorLogic getFirstActor (long _id)
		{
				for (int a = 0; a < _m_lActorList.Count; a++) {
						if (_m_lActorList [a].ActorRef.id == _id) {
								return _m_lActorList [a];
						}
				}
				return null;
		}

		public int GetActorCount (WCGLinkActor _actor)
		{
				return GetActorCount (_actor.Id, _actor.level);
		}

		public int GetActorCount (WCGActorRefObj _actorRef, int _level)
		{
				if (null == _actorRef) {
						return 0;
				}
				return GetActorCount (_actorRef.id, _level);
		}

		/// <summary>
		/// Counts actors matching both id and level; an id of 0 yields 0. For example, actors with
		/// id 5 at levels 1, 2 and 2 give a count of 2 for (5, 2).
		/// </summary>
		private int GetActorCount (long _actorId, int _level)
		{
				if (_actorId == 0) {
						return 0;
				}
				int count = 0;
				WCGActorLogic actorLogic = null;
				for (int a = 0; a < _m_lActorList.Count; a++) {
						actorLogic = _m_lActorList [a];
						if (actorLogic.ActorRef.id == _actorId && actorLogic.level == _level) {
								count++;
						}
				}
				return count;
		}

		public int GetActorCount (long _actorId)
		{
				if (_actorId == 0) {
						return 0;
				}
				int count = 0;
				WCGActorLogic actorLogic = null;
				for (int a = 0; a < _m_lActorList.Count; a++) {
						actorLogic = _m_lActorList [a];
						if (actorLogic.ActorRef.id == _actorId) {
								count++;
						}
				}
				return count;
		}

		/// <summary>
		/// Unlike the id overloads there is no zero guard; every actor whose unit type matches is
		/// counted.
		/// </summary>
		public int GetActorCount (EWCGActorUnitType _unitType)
		{
				int count = 0;
				WCGActorLogic actorLogic = null;
				for (int a = 0; a < _m_lActorList.Count; a++) {
						actorLogic = _m_lActorList [a];
						if (actorLogic.ActorRef.actor_unit_type == _unitType) {
								count++;
						}
				}
				return count;
		}

		/// <summary>
		/// Resets state without firing onSelectActorLogic or notifying the team of the population
		/// change.
		/// </summary>
		public void Clear ()
		{
				_m_lActorList.Clear ();
				_m_lHeroList.Clear ();
				_m_lPopulationCount = 0;
				_m_aActorLogic = null;
		}
}
