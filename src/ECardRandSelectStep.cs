/// <summary>
/// Steps of a random card pick: a race is chosen before a card, and FINISHED ends the sequence.
/// </summary>
public enum ECardRandSelectStep
{
    SELECTING_RACE,
    SELECTING_CARD,
    FINISHED
}
