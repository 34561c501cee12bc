/*
 * Static helpers for instantiating prefabs, creating empty id lists, and setting sorting on every
 * renderer under a root. They also pack ids 1 to 32 into bits of an int and unpack them again.
 * GetNumberByIdList and GetIdListByNumber are inverses for ids in that range.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Game
{
    public class StaticAPI
    {
        public StaticAPI()
        {

        }
        //---------------------------------------------------------------------
        //创建一个GameObject
        public static GameObject CreateGameObject(UnityEngine.Object Prefab, Vector3 pos, Quaternion rotation)
        {
            // The "as" cast yields null when the prefab is not a GameObject, for example a bare
            // component.
            return UnityEngine.Object.Instantiate(Prefab, pos, rotation) as GameObject;
        }
        //---------------------------------------------------------------------
        /// <summary>
        /// 获取一个UINT列表
        /// </summary>
        public static List<uint> GetUintList()
        {
            return new List<uint>();
        }
        /// <summary>
        /// 获取一个ULong列表
        /// </summary>
        public static List<ulong> GetULongList()
        {
            return new List<ulong>();
        }
        /// <summary>
        /// 根据列表获取int数值
        /// </summary>
        public static int GetNumberByIdList(List<uint> idList)
        {
            // Id n sets bit n-1; for example [1,3] gives 1|4 = 5. Duplicate ids change nothing,
            // and id 32 sets the sign bit. C# uses only the low five bits of a shift count, so ids
            // outside 1..32 wrap onto other bits.
            int resultNumber = 0;
            int listCount = idList.Count;
            for (int index = 0; index < listCount; index++)
            {
                int tolBit = (int)idList[index];
                resultNumber |= (1 << (tolBit - 1));
            }

            return resultNumber;
        }

        /// <summary>
        /// 根据数值获id列表       
        /// </summary>
        public static List<uint> GetIdListByNumber(int para1)
        {
            List<uint> result = new List<uint>();
            int listCount = 32;
            for (int i = 1; i <= listCount; i++)
            {
                // Tests bit i-1 and records id i; for example 5 yields [1,3], and any negative
                // value includes 32.
                if ((1 & (para1 >> (i - 1))) == 1)
                {
                    result.Add((uint)i);
                }
            }

            return result;
        }
        
        /// <summary>
        /// 设置层次和次序
        /// </summary>
        /// <returns>The sort layer.</returns>
        public static void SetSortLayer(GameObject root, int layerId, int order)
        {
            // Passing true also collects renderers on inactive children.
            Renderer[] rdrs = root.GetComponentsInChildren<Renderer>(true);
            foreach (Renderer rd in rdrs)
            {
                rd.sortingLayerID = layerId;
                rd.sortingOrder = order;
            }
        }
        public static void ReplaceSkin(GameObject root, Texture2D txtAtlas, Rect theRect, Material mat = null, string childName = "")
        {
            SpriteRenderer[] rdrs = root.GetComponentsInChildren<SpriteRenderer>(true);
            foreach (SpriteRenderer sprtRdr in rdrs)
            {
                // Only the material is replaced, and only when one is given.
                if (mat != null)
                {
                    sprtRdr.sharedMaterial = mat;
                }
            }
        }


    }
}
