/// <summary>
/// NONE is 0; the order is not the same as in EWCGDeviceOSType, so the two cannot be cast into each
/// other.
/// </summary>
public enum EWCGClientPlat
{
    NONE,
    IOS,
    ANDROID,
    PC
}
