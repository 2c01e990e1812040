/*
 * Base for addition scenes handled by the scene core as UI scenes. The static helper asks that
 * core to quit every UI-type addition scene in one call.
 */
using GarvaFen;

public abstract class _AWCGBasicAdditionUIScene : _AALBasicAdditionScene
{
    //public methods - 
    //------------------------------------------------------------------------------------------------------------------------------
    public static void quitAllWCGAddtionScene()
    {
        ALSceneCore.instance.quitAllAdditionScene(EALSceneDealType.UI);
    }
    protected _AWCGBasicAdditionUIScene()
        : base(EALSceneDealType.UI)
    {

    }
    //------------------------------------------------------------------------------------------------------------------------------
}
