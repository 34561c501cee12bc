/*
 * Action kinds, with None as -1 and Play as 0.
 */
namespace DragonBones
{
public enum ActionType
{
    None = -1,
    Play = 0,
}
}
