/*
 * Unity texture entry type; adds no members to TextureData.
 */
using UnityEngine;

namespace DragonBones
{
    public class UnityTextureData : TextureData
    {
        public UnityTextureData()
        {
        }
    }
}
