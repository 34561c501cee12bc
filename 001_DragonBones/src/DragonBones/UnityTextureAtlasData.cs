/*
 * Atlas data for Unity whose texture is a Material, destroyed on clear only when _disposeTexture
 * is set; the entries it generates are UnityTextureData objects from BaseObject.BorrowObject.
 */
using UnityEngine;

namespace DragonBones
{
    public class UnityTextureAtlasData : TextureAtlasData
    {
        internal bool _disposeTexture;
        public Material texture;

        public UnityTextureAtlasData()
        {
        }

        protected override void _onClear()
        {
            base._onClear();

            if (_disposeTexture && texture != null)
            {
                Object.Destroy(texture);
            }

            // Resetting the flag and reference lets a reused instance start without ownership of
            // any material.
            _disposeTexture = false;
            texture = null;
        }

        public override TextureData GenerateTextureData()
        {
            return BaseObject.BorrowObject<UnityTextureData>();
        }
    }
}
