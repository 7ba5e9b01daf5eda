/*
 * Stacks grouped by item ID, then keyed by each item's GUID string.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Items.Data;

namespace ElleLia.VF.Items.Inventory.Data
{
    public class ItemStacksLookup : Dictionary<UlongID, Dictionary<string, ItemStack>>
    {
    }
}
