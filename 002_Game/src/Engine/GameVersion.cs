namespace Engine
{
    public class GameVersion
    {
    }
}
