/*
 * Maps property names to Unity objects through two parallel lists, where the name at index i pairs
 * with the value at index i. Lookups by name return the object, its GameObject, or a component on
 * it. The batch methods return arrays in argument order, with null for any name not found.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 属性持有代理
/// </summary>
[ExecuteInEditMode()]
public class PropsProxy : MonoBehaviour
{
    public int propsCount;

    public List<string> propNames;

    public List<Object> propValues;

    /// <summary>
    /// Returns null when the stored value is not a GameObject, even if it is itself a component of
    /// type T.
    /// </summary>
    public T Get<T>(string propName) where T : Component
    {
        GameObject go = GetObject(propName) as GameObject;

        if (go != null)
        {
            return go.GetComponent<T>();
        }

        return null;
    }

    /// <summary>
    /// 获取
    /// </summary>
    /// <param name="propNames"></param>
    /// <returns></returns>
    public GameObject[] GetGameObjects(params string[] propNames)
    {
        GameObject[] gos = new GameObject[propNames.Length];

        for (int i = 0; i < propNames.Length; i++)
        {
            gos[i] = GetGameObject(propNames[i]);
        }

        return gos;
    }

    /// <summary>
    /// 获取
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="propNames"></param>
    /// <returns></returns>
    public T[] GetAll<T>(params string[] propNames) where T : Component
    {
        T[] cs = new T[propNames.Length];

        for (int i = 0; i < propNames.Length; i++)
        {
            cs[i] = Get<T>(propNames[i]);
        }

        return cs;
    }

    public Object GetObject(string propName)
    {
        // With duplicate names the first index wins; propValues must be at least as long as
        // propNames for that index to be valid.
        if (propNames != null && propNames.Contains(propName))
        {
            int i = propNames.IndexOf(propName);
            return propValues[i];
        }

        return null;
    }

    public Object[] GetObjects(params string[] propNames)
    {
        Object[] os = new Object[propNames.Length];

        for (int i = 0; i < propNames.Length; i++)
        {
            os[i] = GetObject(propNames[i]);
        }

        return os;
    }

    public GameObject GetGameObject(string propName)
    {
        GameObject go = GetObject(propName) as GameObject;
        return go;
    }
}
