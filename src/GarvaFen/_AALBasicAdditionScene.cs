namespace GarvaFen
{
    /// <summary>
    /// A scene entered beside the current scene of its deal type: any number of addition scenes are
    /// entered at once, and entering one quits no other scene.
    /// </summary>
    public abstract class _AALBasicAdditionScene : _AALBasicScene
    {
        protected _AALBasicAdditionScene(EALSceneDealType _dealType)
            : base(_dealType)
        {
        }

        protected internal override void _regToSceneCore()
        {
            ALSceneCore.instance._enterAdditionScene(this);
        }

        protected internal override void _unregFromSceneCore()
        {
            ALSceneCore.instance._quitAdditionScene(this);
        }
    }
}
