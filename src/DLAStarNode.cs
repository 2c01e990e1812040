/// <summary>
/// A search cell holding a grid position, a packed position tag, the cell height, a parent link and
/// the costs that order the open list. Nodes are pooled, so setNodeInfo fully reinitialises
/// position and costs each time a node is reused.
/// </summary>
public class DLAStarNode
{
    public DLAStarNode parentNode;
    public int mapPosX;
    public int mapPosZ;
    //the x,z num merge to tag
    public int positionTag;
    
    public short height;
    //h use sq of dis
    public int f;
    public int g;
    public int h;

    public bool dealed;

    public DLAStarNode()
    {
        mapPosX = 0;
        mapPosZ = 0;
        height = 0;

        parentNode = null;
        g = 0;
        h = 0;
        f = 0;

        dealed = false;
    }

    public void setNodeInfo(int _x, int _z, short _height, DLAStarNode _parentNode, DLMapPos _destination)
    {
        mapPosX = _x;
        mapPosZ = _z;
        positionTag = DLAStarCommonFun.mergeShortNum(mapPosX, mapPosZ);
        height = _height;
        parentNode = _parentNode;
        g = 0;
        if(parentNode != null)
        {
            g = parentNode.g + 1;
        }
        h = DLAStarCommonFun.manhattan(mapPosX, mapPosZ, _destination);
        f = g + h;
        dealed = false;
    }

    public void reset()
    {
        mapPosX = 0;
        mapPosZ = 0;
        parentNode = null;
        g = 0;
        h = 0;
        f = 0;
        dealed = false;
    }

    /// <summary>
    /// Adopts the new parent only if it strictly lowers g; h stays unchanged, so f drops by the
    /// same amount.
    /// </summary>
    public bool tryChgParentNode(DLAStarNode _parentNode)
    {
        int newG = _parentNode.g + 1;
        if (g > newG)
        {
            parentNode = _parentNode;
            g = newG;
			f = g + h;
            return true;
        }
        else
        {
            return false;
        }
    }

    public void setUndeal()
    {
        dealed = false;
    }
	
}
