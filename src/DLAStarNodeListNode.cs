/// <summary>
/// One link of the A* open list: a doubly linked list kept in ascending f (see DLAStar). Links
/// belong to the list that made them; DLAStarNodeListInfo is the list itself.
/// </summary>
public class DLAStarNodeListNode
{
    public DLAStarNode nodeValue;
    public DLAStarNodeListNode preNode;
    public DLAStarNodeListNode nextNode;
    private DLAStarNodeListInfo _m_lOwner;

    private DLAStarNodeListNode(DLAStarNodeListInfo _owner, DLAStarNode _node)
    {
        _m_lOwner = _owner;
        nodeValue = _node;
        preNode = null;
        nextNode = null;
    }

    /// <summary>
    /// Puts _node into the list right after this link.
    /// </summary>
    public void addNext(DLAStarNode _node)
    {
        DLAStarNodeListNode link = _m_lOwner._popLink(_node);
        link.preNode = this;
        link.nextNode = nextNode;
        if (nextNode != null)
        {
            nextNode.preNode = link;
        }
        else
        {
            _m_lOwner.lastNode = link;
        }
        nextNode = link;
    }

    public class DLAStarNodeListInfo
    {
        public DLAStarNodeListNode firstNode;
        public DLAStarNodeListNode lastNode;

        // Links taken off the list are kept for the next insert.
        private System.Collections.Generic.List<DLAStarNodeListNode> _m_lFreeLinks = new System.Collections.Generic.List<DLAStarNodeListNode>();

        public bool isEmpty
        {
            get { return firstNode == null; }
        }

        public void addFirst(DLAStarNode _node)
        {
            DLAStarNodeListNode link = _popLink(_node);
            link.nextNode = firstNode;
            if (firstNode != null)
            {
                firstNode.preNode = link;
            }
            else
            {
                lastNode = link;
            }
            firstNode = link;
        }

        /// <summary>
        /// Takes the head (smallest f) off the list and marks it dealt with.
        /// </summary>
        public DLAStarNode popFirst()
        {
            if (firstNode == null)
            {
                return null;
            }
            DLAStarNodeListNode link = firstNode;
            DLAStarNode node = link.nodeValue;
            _unlink(link);
            node.dealed = true;
            return node;
        }

        /// <summary>
        /// Moves _node to its place after its f got smaller; false when the list does not hold it.
        /// </summary>
        public bool reSortNode(DLAStarNode _node)
        {
            DLAStarNodeListNode link = firstNode;
            while (link != null && link.nodeValue != _node)
            {
                link = link.nextNode;
            }
            if (link == null)
            {
                return false;
            }
            _unlink(link);

            // f only fell, so the new place is at or before the old one: after the last link whose
            // f is not greater, as DLAStar inserts.
            DLAStarNodeListNode cur = lastNode;
            while (cur != null && cur.nodeValue.f > _node.f)
            {
                cur = cur.preNode;
            }
            if (cur == null)
            {
                addFirst(_node);
            }
            else
            {
                cur.addNext(_node);
            }
            return true;
        }

        public void clear()
        {
            while (firstNode != null)
            {
                _unlink(firstNode);
            }
        }

        internal DLAStarNodeListNode _popLink(DLAStarNode _node)
        {
            if (_m_lFreeLinks.Count > 0)
            {
                DLAStarNodeListNode link = _m_lFreeLinks[_m_lFreeLinks.Count - 1];
                _m_lFreeLinks.RemoveAt(_m_lFreeLinks.Count - 1);
                link.nodeValue = _node;
                return link;
            }
            return new DLAStarNodeListNode(this, _node);
        }

        private void _unlink(DLAStarNodeListNode _link)
        {
            if (_link.preNode != null)
            {
                _link.preNode.nextNode = _link.nextNode;
            }
            else
            {
                firstNode = _link.nextNode;
            }
            if (_link.nextNode != null)
            {
                _link.nextNode.preNode = _link.preNode;
            }
            else
            {
                lastNode = _link.preNode;
            }
            _link.preNode = null;
            _link.nextNode = null;
            _link.nodeValue = null;
            _m_lFreeLinks.Add(_link);
        }
    }
}
