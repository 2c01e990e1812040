using System;

namespace GarvaFen
{
    /// <summary>
    /// A stage of the game (login, lobby, battle...); ALGameStageCore keeps the one current stage.
    /// enterStage quits the current stage and calls _onEnterStage; setStageInited, called once the
    /// stage is ready, runs the init delegates. A delegate registered while the stage is inited runs
    /// at once. Quitting drops the delegates still waiting for init and runs the quit delegates
    /// after _onQuitStage. Entering the current stage does nothing.
    /// </summary>
    public abstract class _AALBasicGameStage
    {
        private ALEnterStateInfo _m_esStateInfo = new ALEnterStateInfo();

        protected abstract void _onEnterStage();
        protected abstract void _onQuitStage();

        protected _AALBasicGameStage() { }

        public bool isEntered { get { return _m_esStateInfo.isEntered; } }
        public bool isInited { get { return _m_esStateInfo.isInited; } }

        public void enterStage()
        {
            if (_m_esStateInfo.isEntered)
            {
                return;
            }
            ALGameStageCore.instance._setCurStage(this);

            _m_esStateInfo.enter();
            _onEnterStage();
        }

        public void setStageInited()
        {
            if (_m_esStateInfo.setInited())
            {
                _m_esStateInfo.dealInitDelegates();
            }
        }

        public void regInitDelegate(Action _delegate)
        {
            _m_esStateInfo.regInitDelegate(_delegate);
        }

        public void regQuitDelegate(Action _delegate)
        {
            _m_esStateInfo.regQuitDelegate(_delegate);
        }

        protected internal void _quitStage()
        {
            if (!_m_esStateInfo.isEntered)
            {
                return;
            }
            _m_esStateInfo.quit();
            _onQuitStage();
            _m_esStateInfo.dealQuitDelegates();
        }
    }
}
