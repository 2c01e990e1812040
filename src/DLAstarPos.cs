/// <summary>
/// A cell on a found path (see DLAStarRes.pathPointList).
/// </summary>
public struct DLAstarPos
{
    public int x;
    public int z;

    public DLAstarPos(int _x, int _z)
    {
        x = _x;
        z = _z;
    }

    public override string ToString()
    {
        return string.Format("({0},{1})", x, z);
    }
}
