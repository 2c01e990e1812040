using System;
using System.Collections.Generic;

namespace fsm {

	/// <summary>
	/// The root of a state tree: holds the current state, enters and leaves states (with their
	/// parents up to the state shared by both), and runs the current state's checks once a frame
	/// (update).
	/// </summary>
	[Serializable]
	public class Machine : State {

		/// <summary>
		/// When set, picks the state the machine should be in (given the current one); the machine
		/// starts there, and states may use it to switch.
		/// </summary>
		public Func<State, State> checkCurState = null;

		/// <summary>
		/// When set, asked whether the current state must be entered again this frame.
		/// </summary>
		public Func<bool> forceDealAni = null;

		private State _m_sCurState;
		private bool _m_bRunning;

		public Machine(string _name = "", State _parent = null) : base(_name, _parent) {
			_m_sCurState = null;
			_m_bRunning = false;
		}

		/// <summary>
		/// Enters the state checkCurState picks, else the first child.
		/// </summary>
		public void start() {
			if (_m_bRunning)
				return;
			State _initState = null;
			if (checkCurState != null)
				_initState = checkCurState(null);
			if (_initState == null && _m_lChildren.Count > 0)
				_initState = _m_lChildren[0];
			_m_bRunning = true;
			if (_initState != null)
				EnterStates(_initState, null);
		}

		/// <summary>
		/// Leaves the current state; update does nothing until start.
		/// </summary>
		public void stop() {
			if (!_m_bRunning)
				return;
			if (_m_sCurState != null)
				ExitStates(null, _m_sCurState);
			_m_sCurState = null;
			_m_bRunning = false;
		}

		public void update() {
			if (!_m_bRunning)
				return;
			if (_m_sCurState != null)
				_m_sCurState.CheckConditions();
		}

		/// <summary>
		/// Leaves _toExit and its parents up to (not including) the state shared with _toEnter.
		/// </summary>
		public void ExitStates(State _toEnter, State _toExit) {
			List<State> _enterPath = _pathFromRoot(_toEnter);
			State _state = _toExit;
			while (_state != null && _state != this && !_enterPath.Contains(_state)) {
				_state.exit(_toEnter);
				_state = _state.parent;
			}
			if (_m_sCurState == _toExit)
				_m_sCurState = null;
		}

		/// <summary>
		/// Enters _toEnter's parents below the state shared with _toExit, then _toEnter; it becomes
		/// the current state.
		/// </summary>
		public void EnterStates(State _toEnter, State _toExit) {
			if (_toEnter == null)
				return;
			List<State> _exitPath = _pathFromRoot(_toExit);
			List<State> _enterPath = _pathFromRoot(_toEnter);
			for (int i = 0; i < _enterPath.Count; ++i) {
				State _state = _enterPath[i];
				if (_state == this || (_state != _toEnter && _exitPath.Contains(_state)))
					continue;
				_state.enter(_toExit);
			}
			_m_sCurState = _toEnter;
		}

		public override void discard() {
			stop();
			checkCurState = null;
			forceDealAni = null;
			base.discard();
		}

		// The state and its parents, the topmost first.
		private static List<State> _pathFromRoot(State _state) {
			List<State> _path = new List<State>();
			while (_state != null) {
				_path.Insert(0, _state);
				_state = _state.parent;
			}
			return _path;
		}
	}

}
