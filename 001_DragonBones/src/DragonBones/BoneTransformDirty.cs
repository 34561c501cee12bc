/*
 * Internal enum with three ascending values: None 0, Self 1 and All 2.
 */
using UnityEngine;

namespace DragonBones
{
enum BoneTransformDirty
{
    None = 0,
    Self = 1,
    All = 2,
}
}
