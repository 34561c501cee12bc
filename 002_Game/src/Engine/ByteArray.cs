namespace Engine
{
    public class ByteArray
    {
    }
}
