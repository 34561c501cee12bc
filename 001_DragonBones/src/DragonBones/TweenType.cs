/*
 * Internal tween modes: None 0, Once 1 and Always 2.
 */
namespace DragonBones
{
internal enum TweenType
{
    None = 0,
    Once = 1,
    Always = 2,
}
}
