/*
 * Fade-out scope values from None (0) through the layer and group choices to All (4).
 */
using UnityEngine;

namespace DragonBones
{
public enum AnimationFadeOutMode
{
    None = 0,
    SameLayer = 1,
    SameGroup = 2,
    SameLayerAndGroup = 3,
    All = 4,
}

}
