namespace GarvaFen
{
    /// <summary>
    /// Named by the framework's creature interfaces (ALInterfaces.cs, ActionMovement.cs); the game
    /// derives nothing from it.
    /// </summary>
    public abstract class _AALBasicCreatureControl
    {
    }
}
