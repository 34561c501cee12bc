namespace Engine
{
    public class ResourceManager
    {
        public delegate void DownLoadCallBack();
    }
}
