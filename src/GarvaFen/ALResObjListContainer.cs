/*
 * Keeps the release action of each made object and runs them all, in adding order, on discard.
 */
using System;
using System.Collections.Generic;

namespace GarvaFen
{
    /// <summary>
    /// Holds any number of made objects until discard.
    /// </summary>
    public class ALResObjListContainer : _AALResObjContainer
    {
        private List<Action> _m_lReleaseActionList = new List<Action>();

        protected internal override void _addObj(Action _releaseAction)
        {
            _m_lReleaseActionList.Add(_releaseAction);
        }

        public override void discard()
        {
            List<Action> _list = _m_lReleaseActionList;
            // Swapped out first, so an object added by a release action is kept for the next
            // discard instead of run now.
            _m_lReleaseActionList = new List<Action>();
            for (int i = 0; i < _list.Count; i++)
            {
                _list[i]();
            }
        }
    }
}
