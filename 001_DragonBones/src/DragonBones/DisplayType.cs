/*
 * Int-backed display kinds: None is -1, Image, Armature, Mesh and BoundingBox are 0 to 3.
 */
namespace DragonBones
{
public enum DisplayType : int
{
    None = -1,
    Image = 0,
    Armature = 1,
    Mesh = 2,
    BoundingBox = 3,
}
}
