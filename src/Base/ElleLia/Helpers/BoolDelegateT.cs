/*
 * Generic predicate: takes a T, returns a bool; T is contravariant.
 */
namespace ElleLia.Helpers
{
    public delegate bool BoolDelegate<in T>(T p_value);
}
