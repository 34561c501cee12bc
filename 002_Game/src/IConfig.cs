public interface IConfig<K>
{
}
