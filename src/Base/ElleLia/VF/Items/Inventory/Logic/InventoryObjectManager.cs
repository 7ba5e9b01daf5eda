/*
 * Stores inventory stacks grouped by item ID and keyed by GUID string, one stack of amount 1 per
 * added item. It raises events on add and remove so the UI can mirror it. Lookups must match both
 * ID and GUID.
 */
using System;
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Data;

namespace ElleLia.VF.Items.Inventory.Logic
{
    public class InventoryObjectManager : LogicManager<IObjectContainer>, IInventoryObjectManager
    {
        public ItemStacksLookup ItemStacksLookup { get; } = new ItemStacksLookup();

        public event Action<ItemStack> OnAddStack;
        public event Action<ItemStack> OnRemoveStack;

        public InventoryObjectManager(IObjectContainer p_container) : base(p_container)
        {
        }

        public ItemStack AddItem(Item p_item)
        {
            if (!ItemStacksLookup.TryGetValue(p_item.ID, out Dictionary<string, ItemStack> stacks))
                ItemStacksLookup[p_item.ID] = stacks = new Dictionary<string, ItemStack>();

            ItemStack stack = new ItemStack(p_item, 1);
            // Adding an item whose GUID is already present replaces its stack without raising
            // OnRemoveStack for the old one.
            stacks[p_item.GUID.ToString()] = stack;
            OnAddStack?.Invoke(stack);
            return stack;
        }

        public void RemoveStack(ItemStack p_stack)
        {
            // Throws KeyNotFoundException if no stack was ever added under this ID. The inner
            // group stays in the lookup even once empty.
            ItemStacksLookup[p_stack.Item.ID].Remove(p_stack.Item.GUID.ToString());
            OnRemoveStack?.Invoke(p_stack);
        }

        public ItemStack GetStack(Item p_item)
        {
            return ItemStacksLookup.TryGetValue(p_item.ID, out Dictionary<string, ItemStack> stacks)
                ? stacks.GetValueOrDefault(p_item.GUID.ToString())
                : null;
        }

        public bool HasItem(Item p_item) => GetStack(p_item) != null;
    }
}
