/*
 * Wraps System.IO calls for checking, creating, deleting, reading and writing files and
 * directories and for listing file names. Everything runs synchronously on the calling thread, and
 * apart from the existence checks before deleting, errors from System.IO reach the caller.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// 文件和目录操作工具
/// </summary>
public static class FileTools
{
    public static bool IsExistFile(string path)
    {
        return File.Exists(path);
    }

    public static bool IsExistDirectory(string path)
    {
        return Directory.Exists(path);
    }

    public static void CreateDirectory(string path)
    {
        Directory.CreateDirectory(path);
    }

    /// <summary>
    /// 删除目录及其全部内容（目录不存在时不做处理），完成后调用 onDeleted。
    /// </summary>
    public static void DeleteDirectory(string path, Action onDeleted)
    {
        if (Directory.Exists(path))
        {
            // The recursive flag removes all files and subdirectories; without it a non-empty
            // directory would throw.
            Directory.Delete(path, true);
        }
        // onDeleted runs even when there was nothing to delete, before this method returns.
        if (onDeleted != null)
        {
            onDeleted();
        }
    }

    public static void DeleteFile(string path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    public static byte[] FileToBytes(string path)
    {
        return File.ReadAllBytes(path);
    }

    public static string FileToString(string path)
    {
        // Without an encoding, the text is read as UTF-8 unless a byte-order mark says otherwise.
        return File.ReadAllText(path);
    }

    public static string FileToString(string path, Encoding encoding)
    {
        return File.ReadAllText(path, encoding);
    }

    /// <summary>
    /// 写入文本（覆盖原文件），所在目录不存在时先创建。
    /// </summary>
    public static void WriteText(string path, string content)
    {
        string dir = Path.GetDirectoryName(path);
        // A bare file name has an empty directory part, so nothing is created and the file goes to
        // the working directory.
        if (!string.IsNullOrEmpty(dir))
        {
            Directory.CreateDirectory(dir);
        }
        File.WriteAllText(path, content);
    }

    public static string GetFileNameNoExtension(string path)
    {
        return Path.GetFileNameWithoutExtension(path);
    }

    /// <summary>
    /// 目录下匹配 searchPattern 的文件路径，isSearchChild 为 true 时包含子目录。
    /// </summary>
    public static string[] GetFileNames(string dir, string searchPattern, bool isSearchChild)
    {
        // A missing dir throws DirectoryNotFoundException; the returned paths begin with dir as
        // given.
        return Directory.GetFiles(dir, searchPattern, isSearchChild ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
    }
}
