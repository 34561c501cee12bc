/*
 * Internal LitJson states: in an array, in an object, not a property, a property, or a value.
 */
namespace LitJson
{
    internal enum Condition {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
