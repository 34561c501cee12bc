/*
 * Internal region codes as single bits 1, 2, 4 and 8, so sides combine; Left|Top is 5, InSide is
 * 0.
 */
namespace DragonBones
{
enum OutCode
{
    InSide = 0,
    Left = 1,
    Right = 2,
    Top = 4,
    Bottom = 8,
}
}
