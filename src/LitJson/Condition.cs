/*
 * Declares an internal enum of five conditions, implicitly numbered 0 through 4.
 */
namespace LitJson
{
    internal enum Condition
    {
        InArray,
        InObject,
        NotAProperty,
        Property,
        Value
    }
}
