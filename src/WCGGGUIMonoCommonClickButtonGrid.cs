using GarvaFen;

// 收藏面板的收藏区的网格的类
public class WCGGGUIMonoCommonClickButtonGrid : _TALUGUIMonoContainerWnd<WCGGGUIMonoCommonClickButton>
{

}
