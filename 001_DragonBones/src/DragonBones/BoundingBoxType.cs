/*
 * Int-backed bounding box shapes: None is -1, Rectangle, Ellipse and Polygon are 0 to 2.
 */
namespace DragonBones
{
public enum BoundingBoxType : int
{
    None = -1,
    Rectangle = 0,
    Ellipse = 1,
    Polygon = 2,
}
}
