/*
 * Terrain asset holding grid values as a flat list. makeMapData rebuilds the width-by-height grid,
 * and the static helpers build the bundle path and object name for a terrain id.
 */
using UnityEngine;
using System.Collections.Generic;

public class WCGSOTerrain : ScriptableObject
{
    public int width;
    public int height;
    public List<short> pointList = new List<short>();

    //================
    public short[,] makeMapData()
    {
        short[,] retData = new short[width, height];
        for (int i = 0; i < pointList.Count; ++i)
        {
            // Fills the grid row by row, with height entries per row: with height 4, index 5 goes
            // to [1,1]. Cells past the end of the list stay 0. A list longer than width*height
            // throws, and height 0 divides by zero once there is any point.
            int row = i / height;
            int column = i % height;
            retData[row, column] = pointList[i];
        }
        return retData;
    }

    static public string GetAssetPath(int _mainId)
    {
        // Id 7 gives 'terrain/terrain_7.unity3d', and GetObjName gives 'terrain_7'.
        return "terrain/terrain_" + _mainId + ".unity3d";
    }

    static public string GetObjName(int _mainId)
    {
        return "terrain_" + _mainId;
    }
}
