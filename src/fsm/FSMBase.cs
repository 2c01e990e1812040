namespace fsm {

	/// <summary>
	/// Owner of one state machine: Init makes the machine, the subclass hangs its states on it;
	/// StartFSM enters the first state, deal runs a frame, StopFSM leaves the state, discard ends
	/// all.
	/// </summary>
	public abstract class FSMBase {

		protected Machine stateMachine;

		protected void Init() {
			stateMachine = new Machine("root");
		}

		public void StartFSM() {
			if (stateMachine != null)
				stateMachine.start();
		}

		public void StopFSM() {
			if (stateMachine != null)
				stateMachine.stop();
		}

		public void deal() {
			if (stateMachine != null)
				stateMachine.update();
		}

		public void discard() {
			StopFSM();
			_onDiscard();
			if (stateMachine != null)
				stateMachine.discard();
			stateMachine = null;
		}

		protected virtual void _onDiscard() {
		}
	}

}
