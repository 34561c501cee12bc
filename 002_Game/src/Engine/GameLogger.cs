/*
 * Appends timestamped, level-tagged lines to game.log under persistentDataPath. The file is opened
 * in append mode on the first write and flushed after every line. One lock covers opening, writing
 * and closing, so concurrent callers never interleave parts of lines. After Dispose, further calls
 * do nothing.
 */
using System;
using System.IO;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// 游戏日志：按级别逐行追加到 persistentDataPath/game.log，Dispose 后关闭文件、不再记录。
    /// </summary>
    public class GameLogger : IRecord
    {
        private readonly object m_lock = new object();
        private StreamWriter m_writer;
        /// <summary>
        /// Once set it stays true. Write checks it under the lock, so no call can reopen the file
        /// after Dispose.
        /// </summary>
        private bool m_disposed;

        public void Log(string msg)
        {
            Write("LOG", msg);
        }

        public void LogError(string msg)
        {
            Write("ERROR", msg);
        }

        public void LogWarn(string msg)
        {
            Write("WARN", msg);
        }

        public void LogSys(string msg)
        {
            Write("SYS", msg);
        }

        public void Dispose()
        {
            lock (m_lock)
            {
                m_disposed = true;
                if (m_writer != null)
                {
                    m_writer.Dispose();
                    m_writer = null;
                }
            }
        }

        private void Write(string level, string msg)
        {
            lock (m_lock)
            {
                if (m_disposed)
                {
                    return;
                }
                if (m_writer == null)
                {
                    Directory.CreateDirectory(Application.persistentDataPath);
                    // true appends to an existing log instead of overwriting it. AutoFlush makes
                    // each line reach the file as soon as it is written.
                    m_writer = new StreamWriter(Path.Combine(Application.persistentDataPath, "game.log"), true);
                    m_writer.AutoFlush = true;
                }
                m_writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + msg);
            }
        }
    }
}
