/// <summary>
/// Holds four client version numbers as public static fields, changeable at runtime.
/// </summary>
public class WCGClientSCVersion {
	public static int main = 1; //只有大版本不一样的时候才不让进入游戏
	public static int build = 10; //只要buildversion不一样就不让进入游戏
	public static int sub = 0; //只有sub版本不一样的时候才不检查资源
	public static int patch = 0; //只有patch版本不一样的时候才全部重新下载资源
}
