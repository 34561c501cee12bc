/*
 * Event kinds: None is -1, while Frame is 10 and Sound is 11.
 */
namespace DragonBones
{
    public enum EventType
    {
        None = -1,
        Frame = 10,
        Sound = 11,
    }
}
