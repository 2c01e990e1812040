/// <summary>
/// NormalBuilding is 0 and is the default.
/// </summary>
public enum EWCGBuildingType
{
    NormalBuilding,
    SoldierBuilding,
    HeroBuilding
}
