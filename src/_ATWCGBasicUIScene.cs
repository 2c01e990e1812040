/// <summary>
/// Gives each UI scene subclass T one shared instance, created lazily with new T() on the first
/// read of instance.
/// </summary>
public abstract class _ATWCGBasicUIScene<T> : _AWCGBasicUIScene
    where T : _AWCGBasicUIScene, new()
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
