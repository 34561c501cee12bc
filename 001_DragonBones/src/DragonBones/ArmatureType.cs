/*
 * Armature kinds: None is -1, and Armature, MovieClip and Stage are 0 to 2.
 */
namespace DragonBones
{
public enum ArmatureType
    {
        None = -1,
        Armature = 0,
        MovieClip = 1,
        Stage = 2,
    }
}
