/*
 * Downloads one or more addresses in turn through a coroutine on this component, holding the live
 * request in m_www and the finished bytes in FileData. Each file fails if its progress stays
 * unchanged for timeout milliseconds. The first failure logs, calls onError and ends the run, so
 * later addresses are skipped and onComplete is not called. A new request, or destroying the
 * component, disposes the download in progress.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using UnityEngine;

/// <summary>
/// HTTP 下载组件：按顺序下载一个或一组地址，每个文件完成时回调一次，全部完成后回调一次；
/// 任一文件失败（出错或超过 timeout 毫秒没有进度）即回调出错并停止。
/// </summary>
public class HttpRequestLoader : MonoBehaviour
{
    public delegate void HTTP_COMPLETE_CALL();
    public delegate void HTTP_PER_COMPELETE_CALL();
    public delegate void HTTP_ERROR_CALL();

    private WWW m_www;

    /// <summary>
    /// 当前（或最后一个）文件的内容
    /// </summary>
    public byte[] FileData { get; private set; }
    /// <summary>
    /// 保存到本地时当前文件的路径（persistentDataPath 下，文件名取自地址）
    /// </summary>
    public string LocalFilePath { get; private set; }
    public string CurrentUrl { get; private set; }
    /// <summary>
    /// 当前文件的 HTTP 状态码，未收到应答时为 0
    /// </summary>
    public long statusCode { get; private set; }
    public bool IsLoading { get; private set; }

    /// <summary>
    /// 当前文件的下载进度 0~1
    /// </summary>
    public float Progress
    {
        // While downloading, this is the WWW progress. Afterwards it is 1 on success and 0 after a
        // failure, because FileData is cleared for each file.
        get { return m_www != null ? m_www.progress : (FileData != null ? 1 : 0); }
    }

    /// <summary>
    /// 当前文件已下载字节数
    /// </summary>
    public int DownloadSize
    {
        get { return m_www != null ? m_www.bytesDownloaded : (FileData != null ? FileData.Length : 0); }
    }

    /// <summary>
    /// 当前文件总字节数（来自 Content-Length，未知时为已下载字节数）
    /// </summary>
    public int FileSize
    {
        get
        {
            string length;
            int size;
            // This only applies while m_www is alive. After a file finishes m_www is null, so the
            // result falls back to DownloadSize.
            if (m_www != null && m_www.responseHeaders != null && m_www.responseHeaders.TryGetValue("CONTENT-LENGTH", out length) && int.TryParse(length, out size))
            {
                return size;
            }
            return DownloadSize;
        }
    }

    public void Request(string url, HTTP_COMPLETE_CALL onComplete, HTTP_PER_COMPELETE_CALL onPerComplete, HTTP_ERROR_CALL onError, int timeout, bool saveToFile)
    {
        RequestList(new List<string> { url }, onComplete, onPerComplete, onError, timeout, saveToFile);
    }

    /// <summary>
    /// 依次下载 urls，新的请求会取消尚未完成的请求。saveToFile 为 true 时每个文件写到 LocalFilePath。
    /// </summary>
    public void RequestList(List<string> urls, HTTP_COMPLETE_CALL onComplete, HTTP_PER_COMPELETE_CALL onPerComplete, HTTP_ERROR_CALL onError, int timeout, bool saveToFile)
    {
        // Stopping the coroutine drops the old run without calling any of its callbacks. Its WWW
        // is disposed here because that coroutine no longer will.
        StopAllCoroutines();
        if (m_www != null)
        {
            m_www.Dispose();
            m_www = null;
        }
        // The list is copied, so changes the caller makes afterwards do not alter the run.
        StartCoroutine(Load(new List<string>(urls), onComplete, onPerComplete, onError, timeout, saveToFile));
    }

    private IEnumerator Load(List<string> urls, HTTP_COMPLETE_CALL onComplete, HTTP_PER_COMPELETE_CALL onPerComplete, HTTP_ERROR_CALL onError, int timeout, bool saveToFile)
    {
        IsLoading = true;
        foreach (string url in urls)
        {
            CurrentUrl = url;
            FileData = null;
            statusCode = 0;
            m_www = new WWW(url);
            // Progress is never negative, so the first check always counts as a change and
            // restarts the stopwatch.
            float lastProgress = -1;
            // Measures time since the last progress change, not total time. With timeout 5000, a
            // download that keeps advancing never times out, but one stuck at 0.4 for five seconds
            // does. A timeout of 0 or less fails at once unless the download is already done.
            Stopwatch idle = Stopwatch.StartNew();
            while (!m_www.isDone && idle.ElapsedMilliseconds < timeout)
            {
                if (m_www.progress != lastProgress)
                {
                    lastProgress = m_www.progress;
                    idle.Restart();
                }
                yield return null;
            }
            WWW www = m_www;
            // Cleared before Dispose so OnDestroy and RequestList cannot dispose the same request
            // twice.
            m_www = null;
            statusCode = ReadStatus(www);
            string error = www.isDone ? www.error : "timeout";
            if (string.IsNullOrEmpty(error))
            {
                FileData = www.bytes;
            }
            www.Dispose();
            if (FileData == null)
            {
                UnityEngine.Debug.LogError("下载失败[" + statusCode + "]" + url + " " + error);
                IsLoading = false;
                if (onError != null)
                {
                    onError();
                }
                yield break;
            }
            if (saveToFile)
            {
                Directory.CreateDirectory(Application.persistentDataPath);
                // The name is the last segment of the address path, with any query dropped: path
                // /res/a.zip with ?v=2 gives a.zip. Two addresses ending in the same name
                // overwrite one file.
                LocalFilePath = Path.Combine(Application.persistentDataPath, Path.GetFileName(new System.Uri(url).LocalPath));
                File.WriteAllBytes(LocalFilePath, FileData);
            }
            if (onPerComplete != null)
            {
                onPerComplete();
            }
        }
        IsLoading = false;
        if (onComplete != null)
        {
            onComplete();
        }
    }

    /// <summary>
    /// 从应答头 STATUS（如 "HTTP/1.1 404 Not Found"）取出状态码
    /// </summary>
    private static long ReadStatus(WWW www)
    {
        string status;
        long code = 0;
        if (www.responseHeaders != null && www.responseHeaders.TryGetValue("STATUS", out status))
        {
            string[] items = status.Split(' ');
            if (items.Length > 1)
            {
                // If the second token is not a number, TryParse leaves code at 0.
                long.TryParse(items[1], out code);
            }
        }
        return code;
    }

    private void OnDestroy()
    {
        if (m_www != null)
        {
            m_www.Dispose();
            m_www = null;
        }
    }
}
