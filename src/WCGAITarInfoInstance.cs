/// <summary>
/// Wraps a single actor as an AI target, reading its radius, map position and view position live
/// from that actor. When the actor is null, these fall back to 0, a zero map position and a zero
/// vector. enable() accepts the target only while the actor exists, is not dead and is not
/// unselectable. toByteBuff writes the actor's Sid as one long in an 8-byte buffer, or 0 with no
/// actor, and ToString reports the same id and Sid.
/// </summary>
public class WCGAITarInfoInstance : _AWCGAIBasicTarInfo {
    private WCGActorLogic _m_aTarActor;
    public WCGAITarInfoInstance(WCGActorLogic _actor) {
        _m_aTarActor = _actor;
    }

    public override EWCGTarInfoType InfoType { get { return EWCGTarInfoType.INFO; } }

    public override long radius {
        get {
            if (_m_aTarActor == null) { return 0; }
            return _m_aTarActor.radius;
        }
    }

    public override WCGActorLogic tarInstance {
        get {
            return _m_aTarActor;
        }
    }

    public override DLMapPos tarPos {
        get {
            if (_m_aTarActor == null) { return DLMapPos.createZero; }
            return _m_aTarActor.CenterPos;
        }
    }

    public override UnityEngine.Vector3 tarViewPos {
        get {
            if (_m_aTarActor == null) { return UnityEngine.Vector3.zero; }
            return _m_aTarActor.ViewPos;
        }
    }

    public override bool enable() {
        if (_m_aTarActor == null) {
            return false;
        }
        if (_m_aTarActor.IsDeath() || _m_aTarActor.CannotSelect()) {
            return false;
        }
        return true;

    }

    protected override byte[] toByteBuff() {
        PelneVia.ALProtocolBuf _buf = PelneVia.ALProtocolBuf.allocate(8);
        _buf.putLong(_m_aTarActor != null ? _m_aTarActor.Sid : 0);
        return _buf.getBuf();
    }

    public override string ToString() {
        if (_m_aTarActor == null) { return "info  null"; }
        return "info  id:" + _m_aTarActor.ActorRef.id + ",sid:" + _m_aTarActor.Sid;
    }
}
