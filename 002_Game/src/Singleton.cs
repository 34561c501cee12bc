public class Singleton<T> where T : new()
{
}
