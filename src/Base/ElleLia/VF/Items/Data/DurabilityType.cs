/*
 * Durability kinds for items; only Indestructible is defined.
 */
namespace ElleLia.VF.Items.Data
{
    public enum DurabilityType
    {
        Indestructible
    }
}
