using System;

namespace GarvaFen
{
    /// <summary>
    /// Holds one made object: taking a new one releases the one it held.
    /// </summary>
    public class ALResObjSingleContainer : _AALResObjContainer
    {
        private Action _m_dReleaseAction = null;

        protected internal override void _addObj(Action _releaseAction)
        {
            discard();
            _m_dReleaseAction = _releaseAction;
        }

        public override void discard()
        {
            Action _action = _m_dReleaseAction;
            _m_dReleaseAction = null;
            if (null != _action)
            {
                _action();
            }
        }
    }
}
