/*
 * Groups a download task, its download callback and the URLs it covers.
 */
using UnityEngine;

namespace Engine
{
    // 后台加载数据信息
    public class BackgroundLoadInfo
    {
        public ResourceDownloadTask downloadTask;
        public ResourceManager.DownLoadCallBack downLoadCallBack;
        public string[] urls;
    }
}
