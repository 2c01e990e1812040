/**
 * @brief Define singleton class.
 */
public class WCGSingleton<T> where T: new()
{
	private static T _g_instance;
	
	public static T instance
	{
		get
		{
		        // The instance is created on the first read of instance and reused afterwards. No
		        // lock is taken around the creation.
		        if (null == _g_instance)
		        {
	                _g_instance = new T();
		        }
		        return _g_instance;
		}
	}
}
; // end of class WCGSingleton<T>
