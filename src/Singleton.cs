/*
 * One lazily created instance of a plain class, reached as Singleton<T>.Instance or through the
 * subclass's name.
 */
public class Singleton<T> where T : new()
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance == null) _instance = new T();
            return _instance;
        }
    }
}
