using System;
using UnityEngine;

namespace Engine
{
    /// <summary>
    /// 游戏通用工具
    /// </summary>
    public class GameTools
    {
        /// <summary>
        /// 判断图集是否被依赖（由 Lua 提供判断函数）
        /// </summary>
        public delegate bool IsDependAtlas(string atlasName);

        /// <summary>
        /// UI 相机，GameDriver 启动时设置
        /// </summary>
        public static Camera uiCamera;

        /// <summary>
        /// 把 child 挂到 parent 下，并重置其局部坐标、旋转、缩放，层级与父节点一致。
        /// </summary>
        public static void SetParent(Transform parent, GameObject child)
        {
            Transform t = child.transform;
            t.parent = parent;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            child.layer = parent.gameObject.layer;
        }

        /// <summary>
        /// 按类型全名在已加载的程序集中查找类型，找不到返回 null。
        /// </summary>
        public static Type GetTypeByName(string typeName)
        {
            Type t = Type.GetType(typeName);
            if (t != null)
            {
                return t;
            }
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = assembly.GetType(typeName);
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }

        /// <summary>
        /// 指针是否在 UI 上：NGUI 当前报告的悬停对象即 screenPos 处的 UI 对象。
        /// </summary>
        public static bool IsOnUI(Vector3 screenPos)
        {
            return UICamera.hoveredObject != null;
        }

        public static void Destroy(UnityEngine.Object obj)
        {
            if (obj != null)
            {
                UnityEngine.Object.Destroy(obj);
            }
        }
    }
}
