/*
 * Wraps an existing item as equippable, using the given prefab as a common prefab with no covered
 * body parts, a default transform and no stat modifiers.
 */
using ElleLia.Core.Statistics.Data;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    public class UniversalEquipmentItem : Item, IEquippableItem
    {
        /// <summary>
        /// Holds the wrapped item, not this wrapper.
        /// </summary>
        public Item Item { get; }
        public EquippableItemData EquippableData { get; }
        public StatModifiersReference[] StatModifiers { get; }

        public UniversalEquipmentItem(Item p_item, GameObject p_prefab) : base(p_item)
        {
            Item = p_item;
            EquippableData = EquippableItemData.CreateCommonPrefabData(p_prefab, BodyPart.EMPTY, new EquippableItemData.EquipTransform());
            StatModifiers = ItemsUtils.CopyStatModifiers(EquippableData.StatModifiers);
        }

        Sprite IEquippableItem.Icon => Icon;
    }
}
