/// <summary>
/// Constants naming the language asset object and its bundle path.
/// </summary>
public class WCGLanuageAsset
{
	public const  string AssetObjName = "language";
	public const string AssetPath = "language/language.unity3d";
}
