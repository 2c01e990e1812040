namespace GarvaFen
{
    /// <summary>
    /// Named by the framework's creature interfaces (ALInterfaces.cs, ActionMovement.cs); the game
    /// makes none.
    /// </summary>
    public class ALBaseCreatureActionObj
    {
    }
}
