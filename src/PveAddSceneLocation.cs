
/// 单机定位 

public class PveAddSceneLocation
{

    public WCGPVERaceInfo race;
    public WCGPVEChapterInfo chapter;
    public WCGPVELevelInfo level;

    public PveAddSceneLocation()
    {

    }

    /// <summary>
    /// Only the race reference decides validity. The chapter and level can be null while the
    /// location still counts as valid.
    /// </summary>
    public bool isValid
    {
        get { return race != null; }
    }

    /// <summary>
    /// Clears all three references, so isValid becomes false afterwards.
    /// </summary>
    public void setEmpty()
    {
        race = null;
        chapter = null;
        level = null;
    }

}
