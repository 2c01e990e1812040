using System;
using System.Collections.Generic;

namespace fsm {

	/// <summary>
	/// A state of a hierarchical state machine: it belongs to its parent (a Machine, or another
	/// state) and is entered and left by the machine.
	/// </summary>
	[Serializable]
	public class State {

		public string name;

		/// <summary>
		/// Called on entering, with the state that was left (null at the machine's start).
		/// </summary>
		public Action<State> onEnter = null;

		/// <summary>
		/// Called on leaving, with the state that is entered (null when the machine stops).
		/// </summary>
		public Action<State> onExit = null;

		protected State _m_sParent;
		protected List<State> _m_lChildren = new List<State>();

		public State(string _name, State _parent = null) {
			name = _name;
			_m_sParent = _parent;
			if (_parent != null)
				_parent._m_lChildren.Add(this);
		}

		public State parent {
			get { return _m_sParent; }
		}

		/// <summary>
		/// The machine the state belongs to: the nearest Machine up the parents (itself for a
		/// machine).
		/// </summary>
		public Machine machine {
			get {
				State _state = this;
				while (_state != null) {
					Machine _machine = _state as Machine;
					if (_machine != null)
						return _machine;
					_state = _state._m_sParent;
				}
				return null;
			}
		}

		/// <summary>
		/// Run once a machine frame while the state is current; a plain state has nothing to check
		/// (AnimState checks which state the actor should be in).
		/// </summary>
		public virtual void CheckConditions() {
		}

		public void enter(State _toExit) {
			if (onEnter != null)
				onEnter(_toExit);
		}

		public void exit(State _toEnter) {
			if (onExit != null)
				onExit(_toEnter);
		}

		/// <summary>
		/// Leaves the parent and discards the child states; the state is not used afterwards.
		/// </summary>
		public virtual void discard() {
			if (_m_sParent != null) {
				_m_sParent._m_lChildren.Remove(this);
				_m_sParent = null;
			}
			List<State> _children = new List<State>(_m_lChildren);
			for (int i = 0; i < _children.Count; ++i)
				_children[i].discard();
			_m_lChildren.Clear();
			onEnter = null;
			onExit = null;
		}
	}

}
