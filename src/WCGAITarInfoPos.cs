/// <summary>
/// Describes an AI target that is a fixed map point with no actor: tarInstance is null, radius is 0
/// and enable() always returns true. Each constructor copies the point and derives a view position
/// whose height is the map's point height divided by 100. The WCGVector constructor truncates the
/// float x and z to int for that height lookup. toByteBuff packs x and then z as two ints into 8
/// bytes.
/// </summary>
public class WCGAITarInfoPos : _AWCGAIBasicTarInfo {
    private DLMapPos _m_vTarPos;
    private UnityEngine.Vector3 _m_vTarViewPos;
    public WCGAITarInfoPos(DLMapPos _pos) {
        _m_vTarPos = new DLMapPos(_pos);
        _m_vTarViewPos = _m_vTarPos.ToVector3(0);
        _m_vTarViewPos.y = _AWCGGStageBattle.instance.BattleMgr.Map.getPointHeight(_m_vTarPos) / 100f;
    }
    public WCGAITarInfoPos(WCGVector _floatPos) {
        _m_vTarPos = new DLMapPos(_floatPos);
        _m_vTarViewPos = _floatPos.ToVector3(0);
        _m_vTarViewPos.y = _AWCGGStageBattle.instance.BattleMgr.Map.getPointHeight((int)_m_vTarViewPos.x, (int)_m_vTarViewPos.z) / 100f;
    }
    public override WCGActorLogic tarInstance {
        get {
            return null;
        }
    }

    public override DLMapPos tarPos {
        get {
            return _m_vTarPos;
        }
    }

    public override UnityEngine.Vector3 tarViewPos {
        get {
            return _m_vTarViewPos;
        }
    }

    public override long radius {
        get {
            return 0;
        }
    }

    public override EWCGTarInfoType InfoType { get { return EWCGTarInfoType.POS; } }

    public override bool enable() {
        return true;
    }

    public override string ToString() {
        return "坐标点:" + _m_vTarPos;
    }

    protected override byte[] toByteBuff() {
        PelneVia.ALProtocolBuf _buf = PelneVia.ALProtocolBuf.allocate(8);
        _buf.putInt(_m_vTarPos.x);
        _buf.putInt(_m_vTarPos.z);
        return _buf.getBuf();
    }
}
