namespace Engine
{
    public class NetSocket
    {
    }
}
