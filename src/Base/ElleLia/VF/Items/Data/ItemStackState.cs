/*
 * Stack states; the inventory UI hides Equipped stacks.
 */
namespace ElleLia.VF.Items.Data
{
    public enum ItemStackState
    {
        Default,
        Equipped
    }
}
