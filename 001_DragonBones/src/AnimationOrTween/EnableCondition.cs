/*
 * Enable choices: 0 does nothing, 1 enables and then plays.
 */
namespace AnimationOrTween
{
public enum EnableCondition
{
DoNothing,
EnableThenPlay
}
}
