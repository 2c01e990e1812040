using System;

namespace fsm {

	/// <summary>
	/// A move of a state machine from one state (source) to another (target).
	/// </summary>
	[Serializable]
	public class Transition {

		public State source;
		public State target;
	}

	/// <summary>
	/// The base of the actor's animation transitions (AnimTransition).
	/// </summary>
	[Serializable]
	public class TimerTransition : Transition {
	}

}
