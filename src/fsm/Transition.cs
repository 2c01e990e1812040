/*
 * Defines state-machine transitions as a source and target State with start, end, check and action
 * delegates. By default the check fails and the action finishes at once. TimerTransition's action
 * accumulates frame time since onStart, reports timer / duration through onTick, and finishes once
 * duration has elapsed.
 */
using System;

namespace fsm {

	[Serializable]
	public class Transition {

		public State source;
		public State target;

		public Action onStart = null;
		public Action onEnd = null;

		/// <summary>
		/// check the condition
		/// </summary>
		public Func<bool> onCheck = () => {
			return false;
		};

		/// <summary>
		/// do the action of transision
		/// </summary>
		public Func<bool> onTransition = () => {
			return true;
		};

		public Machine machine {
			get { return source == null ? null : source.machine; }
		}
	}

	[Serializable]
	public class TimerTransition : Transition {

		public float duration = 1f;
		public Action<float> onTick = null;

		private float timer;

		public TimerTransition() {
			onStart += () => {
				timer = 0f;
			};

			onTransition = () => {
				timer += UnityEngine.Time.deltaTime;
				if (onTick != null)
					onTick(timer / duration);

				if (timer >= duration)
					return true;

				return false;
			};
		}

	}

}
