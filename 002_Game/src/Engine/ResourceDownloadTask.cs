namespace Engine
{
    public class ResourceDownloadTask
    {
    }
}
