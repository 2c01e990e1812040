/*
 * Battle grid made for actor items; the class adds nothing, so all behaviour comes from the
 * generic battle grid base.
 */
using GarvaFen;

public class WCGGGUIMonoBattleActorGrid : _TWCGGGUIMonoBattleGrid<WCGGGUIMonoBattleGridActorItem>{

}
