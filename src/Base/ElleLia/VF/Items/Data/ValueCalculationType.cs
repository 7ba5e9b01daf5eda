/*
 * Two ways of applying a value: Addition or Multiplication.
 */
namespace ElleLia.VF.Items.Data
{
    public enum ValueCalculationType
    {
        Addition,
        Multiplication
    }
}
