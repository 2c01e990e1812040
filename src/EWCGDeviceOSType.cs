/// <summary>
/// PC is 0 here, while in EWCGClientPlat PC is 3.
/// </summary>
public enum EWCGDeviceOSType
{
    PC,
    Android,
    IOS
}
