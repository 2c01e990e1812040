using GarvaFen;

// 玩家一方的资源面板
public class WCGGGUIMonoCommonPlayerResGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonBattleResItem>
{

}
