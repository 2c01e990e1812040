using System;
public class DLAStarCommonFun
{

    public DLAStarCommonFun()
    {
    }

    //Use Manhattan method to calucate the disatance
    public static int manhattan(DLMapPos _pos, DLMapPos _destinationPos)
    {
        return manhattan(_pos.x, _pos.z, _destinationPos);
    }

    /// <summary>
    /// The value is a squared straight-line distance, not a Manhattan one: (3,4) away gives 25 and
    /// a diagonal neighbour gives 2.
    /// </summary>
    public static int manhattan(int _x, int _z, DLMapPos _destinationPos)
	{
        int dis = 0;
        int disx = Math.Abs(_x - _destinationPos.x);
        int disz = Math.Abs(_z - _destinationPos.z);
		//if a new point just near the pos(cora disX and disZ both is 1), calu the dis use 2*2 square
        if (disx == 1 && disz == 1)
        {
            return 2;
        }
		//line via the grid
        if (disz == 0)
        {
            dis = disx * disx;
        }
		//line near the vetical grid
        else if (disx == 0)
        {
            dis = disz * disz;
        }
		//oblique line
        else
        {
            dis = disx * disx + disz * disz;
        }
        return dis;
	}

    public static int mergeShort(short _s1, short _s2)
	{
		// Casting to ushort keeps a negative second value out of the high 16 bits.
		return _s1 << 16 | (ushort)_s2;
	}

	public static int mergeShortNum(int _s1, int _s2)
	{
		// x goes in the high 16 bits and z is ORed into the low bits; (1,2) gives 65538. Tags stay
		// distinct only while z is within 0 to 65535.
		return _s1 << 16 | _s2;
	}

}
