using UnityEngine;

/// <summary>
/// A range marker shown on the battle map (skill ranges, building ranges, skill indicators):
/// placed at a world position, sized by a width (the radius or breadth, in map units) and turned
/// to a forward direction. Markers with a length, an angle or a tracked target override those
/// setters; a marker without such a measure ignores it.
/// </summary>
public abstract class _AWCGBasicRangeTagMono : MonoBehaviour
{
    public abstract void setPos(Vector3 _pos);

    public abstract void setWidth(float _width);

    public abstract void setForward(Vector3 _forward);

    public virtual void setLength(float _length)
    {
    }

    public virtual void setAngle(float _angle)
    {
    }

    /// <summary>
    /// The aimed point relative to the marker; _minRange is the nearest the aim may come.
    /// </summary>
    public virtual void setTargetRelativePos(Vector3 _relativePos, float _minRange)
    {
    }

    public virtual void setLimitMode(bool _limit)
    {
    }

    public virtual void setMaxWidth(float _maxWidth)
    {
    }
}
