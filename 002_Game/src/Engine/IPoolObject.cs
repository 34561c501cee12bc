/*
 * Declares Reset, which ByteArray implements by clearing its length and cursor.
 */
namespace Engine
{
    public interface IPoolObject
    {
        void Reset();
    }
}
