/// <summary>
/// 卡牌商城皮肤npc信息
/// </summary>
public class WCGCardSkinGetShowInfo 
{
	/// <summary>
	/// 皮肤ID
	/// </summary>
	public long skinID;
	/// <summary>
	/// 皮肤信息
	/// </summary>
	public WCGSkinRefObj SkinInfo;
}
