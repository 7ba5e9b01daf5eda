/*
 * Runtime state of one equipment slot: the stack and equippable item it holds, the item's
 * category, its spawned GameObject, and its current and original bones. SetItem updates the item
 * fields together and then notifies OnItemChanged subscribers.
 */
using System;
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    public class EquipmentSlot
    {
        public const string SAVE_REGISTER_ID = "a5aa8bba-9452-4fb6-822a-2d4b0da3276b";
        public EquipmentSlotDefinitionSO Definition { get; }
        public ItemStack ItemStack { get; private set; }
        public IEquippableItem EqItem { get; private set; }
        public EquippableItemCategorySO ItemCategory { get; private set; }
        public GameObject GO { get; internal set; }
        public EquipmentBoneDefinitionSO CurrentBone { get; internal set; }
        public EquipmentBoneDefinitionSO OriginalBone { get; internal set; }
        /// <summary>
        /// Emptiness depends only on ItemStack, so passing a null stack to SetItem clears the slot.
        /// </summary>
        public bool HasItem => ItemStack != null;
        
        public event Action<EquipmentSlot> OnItemChanged;
        
        public EquipmentSlot(EquipmentSlotDefinitionSO p_slotDefinition)
        {
            Definition = p_slotDefinition;
        }

        /// <summary>
        /// Puts the same values in a new slot, but OnItemChanged subscribers are not carried over.
        /// </summary>
        public EquipmentSlot Copy()
        {
            return new EquipmentSlot(Definition)
            {
                ItemStack = ItemStack,
                EqItem = EqItem,
                ItemCategory = ItemCategory,
                GO = GO,
                CurrentBone = CurrentBone,
                OriginalBone = OriginalBone
            };
        }
        
        public void SetGO(GameObject p_gameObject) => GO = p_gameObject;

        /// <summary>
        /// All three fields are set before the event, so handlers see a consistent state.
        /// </summary>
        internal void SetItem(ItemStack p_itemStack, IEquippableItem p_item, EquippableItemCategorySO p_category)
        {
            EqItem = p_item;
            ItemStack = p_itemStack;
            ItemCategory = p_category;
            OnItemChanged?.Invoke(this);
        }
    }
}
