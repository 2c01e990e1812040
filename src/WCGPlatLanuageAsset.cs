/// <summary>
/// Constants naming the platform language asset object and its bundle path.
/// </summary>
public class WCGPlatLanuageAsset
{
	public const  string AssetObjName = "plat_language";
	public const string AssetPath = "language/plat_language.unity3d";
}
