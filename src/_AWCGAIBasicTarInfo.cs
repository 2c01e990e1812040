/// <summary>
/// Base for a resolved AI target, which is either an actor or a map position, and its wire format.
/// A target serializes as a type number plus a payload from toByteBuff. readTarInfo reverses that
/// by switching on the type and reading the matching payload, so each subclass's InfoType and
/// payload layout must match the branch that decodes it.
/// </summary>
public abstract class _AWCGAIBasicTarInfo {
    public abstract EWCGTarInfoType InfoType { get; }
    public abstract WCGActorLogic tarInstance { get; }
    public abstract DLMapPos tarPos { get; }
    public abstract UnityEngine.Vector3 tarViewPos { get; }
    public abstract long radius { get; }

    public abstract bool enable();
    protected abstract byte[] toByteBuff();


    /// <summary>
    /// Parses the raw bytes into a message object first, then decodes it with the overload below.
    /// </summary>
    public static _AWCGAIBasicTarInfo readTarInfo(WCGBattleMgr _mgr, byte[] _buff) {
        ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_TarInfo _info = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_TarInfo();
        _info.readPackage(_buff);
        return readTarInfo(_mgr, _info);
    }
    public static _AWCGAIBasicTarInfo readTarInfo(WCGBattleMgr _mgr, ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_TarInfo tarInfo) {
        EWCGTarInfoType _type = (EWCGTarInfoType)tarInfo.getType();
        PelneVia.ALProtocolBuf _buf = new PelneVia.ALProtocolBuf(tarInfo.getInfoBuffer());
        // POS payloads hold two ints read in order, INFO and ALL_INFO payloads hold one long Sid
        // that is looked up in the battle manager, and any other type gives null.
        if (_type == EWCGTarInfoType.POS) {
            return new WCGAITarInfoPos(new DLMapPos(_buf.getInt(), _buf.getInt()));
        } else if (_type == EWCGTarInfoType.INFO) {
            return new WCGAITarInfoInstance(_mgr.GetActor(_buf.getLong()));
        } else if (_type == EWCGTarInfoType.ALL_INFO) {
            return new WCGAITarAllInfoInstance(_mgr.GetActor(_buf.getLong()));
        } else {
            return null;

        }
    }
    /// <summary>
    /// Writes the type number next to the payload so readTarInfo can pick the right decoder.
    /// </summary>
    public ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_TarInfo toTarInfo() {
        ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_TarInfo _info = new ZALSALIO.p010_BattleOp.ZALSALIO_010_002_Iner_TarInfo();
        _info.setType((int)this.InfoType);
        _info.setInfoBuffer(this.toByteBuff());
        return _info;
    }
}
