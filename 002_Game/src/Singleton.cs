/// <summary>
/// 普通类的单例基类：Instance 在第一次访问时创建。
/// </summary>
public class Singleton<T> where T : new()
{
    private static T s_instance;

    public static T Instance
    {
        get
        {
            // The first read of Instance builds T with its parameterless constructor; later reads
            // return the stored instance.
            if (s_instance == null)
            {
                s_instance = new T();
            }
            return s_instance;
        }
    }
}
