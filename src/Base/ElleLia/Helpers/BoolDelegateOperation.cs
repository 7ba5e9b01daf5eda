/*
 * Two operation values, AND and OR, for callers to choose between.
 */
namespace ElleLia.Helpers
{
    public enum BoolDelegateOperation
    {
        AND,
        OR
    }
}
