using System;

namespace GarvaFen
{
    /// <summary>
    /// Holds the objects made by _ATALObjResObj.createObj, each with its own hold on the loaded
    /// resource, until discard releases them.
    /// </summary>
    public abstract class _AALResObjContainer
    {
        /// <summary>
        /// Takes one made object; the action releases it and its hold on the resource.
        /// </summary>
        protected internal abstract void _addObj(Action _releaseAction);

        public abstract void discard();
    }
}
