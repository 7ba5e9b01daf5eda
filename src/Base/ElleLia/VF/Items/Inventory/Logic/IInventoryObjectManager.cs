/*
 * Inventory read contract: the stacks lookup, events for stack addition and removal, and per-item
 * stack lookup.
 */
using System;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Data;

namespace ElleLia.VF.Items.Inventory.Logic
{
    public interface IInventoryObjectManager
    {
        ItemStacksLookup ItemStacksLookup { get; }

        event Action<ItemStack> OnAddStack;
        event Action<ItemStack> OnRemoveStack;

        ItemStack GetStack(Item p_item);
        bool HasItem(Item p_item);
    }
}
