namespace GarvaFen
{
    /// <summary>
    /// Holds the current game stage; a stage that enters takes the place of the current one, which
    /// is quit first.
    /// </summary>
    public class ALGameStageCore
    {
        private static ALGameStageCore _g_instance = new ALGameStageCore();
        public static ALGameStageCore instance { get { if (null == _g_instance) { _g_instance = new ALGameStageCore(); } return _g_instance; } }

        private _AALBasicGameStage _m_gsCurGameStage = null;

        protected ALGameStageCore() { }

        public _AALBasicGameStage curGameStage { get { return _m_gsCurGameStage; } }

        protected internal void _setCurStage(_AALBasicGameStage _stage)
        {
            _AALBasicGameStage _oldStage = _m_gsCurGameStage;
            _m_gsCurGameStage = _stage;
            if (null != _oldStage && _oldStage != _stage)
            {
                _oldStage._quitStage();
            }
        }
    }
}
