using System;

namespace GarvaFen
{
    /// <summary>
    /// A scene of one deal type: ALSceneCore keeps one current scene per deal type, so entering a
    /// scene quits the one that was current. enterScene calls _onEnterScene, which starts the loads;
    /// setSceneInited (called once they are done) calls _onSceneInited and then the init and enter
    /// delegates. A delegate registered while the scene is inited runs at once. quitScene drops the
    /// delegates still waiting for init, calls _onQuitScene and then the quit delegates. Entering a
    /// scene that is entered does nothing.
    /// </summary>
    public abstract class _AALBasicScene
    {
        private EALSceneDealType _m_eDealType;
        private ALEnterStateInfo _m_esStateInfo;

        protected abstract void _onEnterScene();
        protected abstract void _onQuitScene();
        protected abstract void _onSceneInited();

        protected _AALBasicScene(EALSceneDealType _dealType)
        {
            _m_eDealType = _dealType;
            _m_esStateInfo = new ALEnterStateInfo();
        }

        public EALSceneDealType dealType { get { return _m_eDealType; } }
        public bool isEntered { get { return _m_esStateInfo.isEntered; } }
        public bool isInited { get { return _m_esStateInfo.isInited; } }

        public void enterScene()
        {
            if (_m_esStateInfo.isEntered)
            {
                return;
            }
            // The scene core quits the scene this one replaces before this one enters.
            _regToSceneCore();

            _m_esStateInfo.enter();
            _onEnterScene();
        }

        public void quitScene()
        {
            if (!_m_esStateInfo.isEntered)
            {
                return;
            }
            _m_esStateInfo.quit();
            _unregFromSceneCore();

            _onQuitScene();
            _m_esStateInfo.dealQuitDelegates();
        }

        public virtual void setSceneInited()
        {
            if (!_m_esStateInfo.setInited())
            {
                return;
            }
            _onSceneInited();
            _m_esStateInfo.dealInitDelegates();
        }

        public void regInitDelegate(Action _delegate)
        {
            _m_esStateInfo.regInitDelegate(_delegate);
        }

        public void regEnterDelegate(Action _delegate)
        {
            _m_esStateInfo.regInitDelegate(_delegate);
        }

        public void regQuitDelegate(Action _delegate)
        {
            _m_esStateInfo.regQuitDelegate(_delegate);
        }

        protected internal virtual void _regToSceneCore()
        {
            ALSceneCore.instance._enterScene(this);
        }

        protected internal virtual void _unregFromSceneCore()
        {
            ALSceneCore.instance._quitScene(this);
        }
    }
}
