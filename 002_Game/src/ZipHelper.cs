using System.IO;
using ICSharpCode.SharpZipLib.Zip;

/// <summary>
/// 解压更新包
/// </summary>
public static class ZipHelper
{
    /// <summary>
    /// 把 zip 流解压到 targetDir（保留包内目录结构）；password 为空表示无密码，overWrite 为 false 时保留已存在的文件。
    /// 包内指向目标目录之外的条目会抛出异常。
    /// </summary>
    public static void UnZip(Stream zipStream, string targetDir, string password, bool overWrite)
    {
        FastZip zip = new FastZip();
        if (!string.IsNullOrEmpty(password))
        {
            zip.Password = password;
        }
        zip.ExtractZip(zipStream, targetDir, overWrite ? FastZip.Overwrite.Always : FastZip.Overwrite.Never, null, null, null, false, false);
    }
}
