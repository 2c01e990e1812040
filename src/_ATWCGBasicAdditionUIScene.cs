/// <summary>
/// Generic base that gives each addition UI scene subclass T one shared instance, created with new
/// T() on the first read of instance.
/// </summary>
public abstract class _ATWCGBasicAdditionUIScene<T> : _AWCGBasicAdditionUIScene
    where T : _AWCGBasicAdditionUIScene, new()
{
    private static T instance_;
    public static T instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new T();
            }
            return instance_;
        }
    }
}
