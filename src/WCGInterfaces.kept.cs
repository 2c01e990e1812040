// A repeat kept out of the build (src/kept-out.txt): the copy that src/WCGInterfaces.cs held, as it stood.
// The built copy is in src/WCGGGUIAddSceneTeamEditor.cs.
// It stays under KEPT_OUT, a symbol that nothing defines, so that tools compiling all of src/ skip it too.

#if KEPT_OUT
public interface _IWCGGUISceneTeamInfoData
{
    bool CanUseHouse
    {
        get;
    }

    long SelectRace
    {
        get;
    }

    long TeamConfigId
    {
        get;
    }

    List<WCGSimpleActorInfo> SelectedActor
    {
        get;
    }

    List<WCGSimpleActorInfo> SelectedHero
    {
        get;
    }

    EWCGBattleTeamSaveType TeamSaveType
    {
        get;
    }
}
#endif
