/*
 * Keeps a static list of shared resources, each held by one reference taken from ResourceManager.
 * DefineCommonResources creates the list and fills it from three URLConst entries, so it must run
 * before AddDefine, RemoveDefine or ClearAllDefines use the list.
 */
using Engine;
using System.Collections.Generic;
public class CommonResourceDefine
{
    public static List<Resource> commonResources;

    public CommonResourceDefine()
    {
    }

    public static void DefineCommonResources()
    {
        commonResources = new List<Resource>();
        AddDefine(URLConst.SHADER_CONFIG);
        AddDefine(URLConst.ARLAS_COMMON);
        AddDefine(URLConst.FONT);
    }

    public static void AddDefine(string url)
    {
        Resource res = ResourceManager.Instance.GetResource(url);
        // Null lookups are skipped, and the Contains check means a url already in the list never
        // takes a second reference; removal likewise releases exactly one.
        if (res != null && !commonResources.Contains(res))
        {
            res.Reference();
            commonResources.Add(res);
        }
    }

    public static void RemoveDefine(string url)
    {
        Resource res = ResourceManager.Instance.GetResource(url);
        if (res != null && commonResources.Contains(res))
        {
            res.UnReference();
            commonResources.Remove(res);
        }
    }

    public static void ClearAllDefines()
    {
        for (int i = 0; i < commonResources.Count; i++)
        {
            commonResources[i].UnReference();
        }
        commonResources.Clear();
    }
}
