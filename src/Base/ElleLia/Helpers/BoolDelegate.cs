/*
 * Parameterless delegate returning bool, combined across subscribers by extension methods.
 */
namespace ElleLia.Helpers
{
    public delegate bool BoolDelegate();
}
