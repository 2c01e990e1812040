/// <summary>
/// Button actions on the summon opening screen; None is 0.
/// </summary>
public enum ESummonOpenBtnType
{
    None,
    Skip_open_book,
    Open_card_tip,
    Close
}
