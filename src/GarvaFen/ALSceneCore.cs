/*
 * Tracks at most one current scene and a list of addition scenes per deal type, keyed by the
 * enum's int value. Scenes are recorded and dropped through the protected internal _enter and
 * _quit methods. The public quit methods only call quitScene on the scenes and do not edit the
 * maps themselves.
 */
using System.Collections.Generic;

namespace GarvaFen
{
    /// <summary>
    /// Keeps, per deal type, the current scene and the entered addition scenes.
    /// </summary>
    public class ALSceneCore
    {
        private static ALSceneCore _g_instance = new ALSceneCore();
        public static ALSceneCore instance { get { if (null == _g_instance) { _g_instance = new ALSceneCore(); } return _g_instance; } }

        /// <summary>
        /// A deal type with no current scene has no entry here, so lookups give null rather than a
        /// stale scene.
        /// </summary>
        private Dictionary<int, _AALBasicScene> _m_dCurSceneMap = new Dictionary<int, _AALBasicScene>();
        /// <summary>
        /// A deal type's list is made when its first addition scene enters and is kept, possibly
        /// empty, after all of them quit.
        /// </summary>
        private Dictionary<int, List<_AALBasicAdditionScene>> _m_dAdditionSceneMap = new Dictionary<int, List<_AALBasicAdditionScene>>();

        protected ALSceneCore() { }

        public _AALBasicScene getCurScene(EALSceneDealType _dealType)
        {
            return getCurScene((int)_dealType);
        }

        /// <summary>
        /// Gives null when no scene of this deal type is current.
        /// </summary>
        public _AALBasicScene getCurScene(int _dealType)
        {
            _AALBasicScene _scene = null;
            _m_dCurSceneMap.TryGetValue(_dealType, out _scene);
            return _scene;
        }

        public void quitCurScene(EALSceneDealType _dealType)
        {
            _AALBasicScene _scene = getCurScene(_dealType);
            if (null != _scene)
            {
                _scene.quitScene();
            }
        }

        public void quitAllAdditionScene(EALSceneDealType _dealType)
        {
            List<_AALBasicAdditionScene> _list = null;
            if (!_m_dAdditionSceneMap.TryGetValue((int)_dealType, out _list))
            {
                return;
            }
            // Each quit takes the scene out of the list, so a copy is walked.
            _AALBasicAdditionScene[] _scenes = _list.ToArray();
            for (int i = 0; i < _scenes.Length; i++)
            {
                _scenes[i].quitScene();
            }
        }

        /// <summary>
        /// A new scene of the same deal type makes the old one quit before the new one is recorded.
        /// Entering the scene that is already current does not quit it.
        /// </summary>
        protected internal void _enterScene(_AALBasicScene _scene)
        {
            _AALBasicScene _curScene = getCurScene(_scene.dealType);
            if (null != _curScene && _curScene != _scene)
            {
                _curScene.quitScene();
            }
            _m_dCurSceneMap[(int)_scene.dealType] = _scene;
        }

        /// <summary>
        /// The entry is removed only while this scene is still the current one, so a replaced scene
        /// that quits later leaves its successor recorded.
        /// </summary>
        protected internal void _quitScene(_AALBasicScene _scene)
        {
            if (getCurScene(_scene.dealType) == _scene)
            {
                _m_dCurSceneMap.Remove((int)_scene.dealType);
            }
        }

        protected internal void _enterAdditionScene(_AALBasicAdditionScene _scene)
        {
            List<_AALBasicAdditionScene> _list = null;
            if (!_m_dAdditionSceneMap.TryGetValue((int)_scene.dealType, out _list))
            {
                _list = new List<_AALBasicAdditionScene>();
                _m_dAdditionSceneMap.Add((int)_scene.dealType, _list);
            }
            // Entering twice keeps one entry, and the list stays in the order scenes first
            // entered.
            if (!_list.Contains(_scene))
            {
                _list.Add(_scene);
            }
        }

        /// <summary>
        /// A scene of an unknown deal type, or one not in the list, changes nothing.
        /// </summary>
        protected internal void _quitAdditionScene(_AALBasicAdditionScene _scene)
        {
            List<_AALBasicAdditionScene> _list = null;
            if (_m_dAdditionSceneMap.TryGetValue((int)_scene.dealType, out _list))
            {
                _list.Remove(_scene);
            }
        }
    }
}
