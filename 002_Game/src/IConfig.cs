/// <summary>
/// A config row that gives the key its table is indexed by.
/// </summary>
public interface IConfig<K>
{
    K GetKey();
}
