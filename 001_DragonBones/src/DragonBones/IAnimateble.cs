/*
 * Contract for objects advanced by a passed time and tied to a settable WorldClock.
 */
namespace DragonBones
{
public interface IAnimateble
{
    void AdvanceTime(float passedTime);
    WorldClock clock { get; set; }
}
}
