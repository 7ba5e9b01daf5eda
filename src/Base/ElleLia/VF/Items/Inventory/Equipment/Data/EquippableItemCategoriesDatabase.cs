/*
 * Database of equippable categories, searched by matching an item's category against each
 * element's category.
 */
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [CreateAssetMenu(menuName = "Databases/Equipment/Item Categories Database")]
    public class EquippableItemCategoriesDatabase : DatabaseSO<EquippableItemCategorySO>
    {
        [field: SerializeField] public override EquippableItemCategorySO[] Elements { get; set; }

        /// <summary>
        /// Logs an error and returns null for a null item; otherwise returns the first matching
        /// element, or null when none matches.
        /// </summary>
        public EquippableItemCategorySO GetCategoryByItem(Item p_item)
        {
            if (p_item == null)
            {
                Debug.LogError("Trying to get category from null item!!");
                return null;
            }

            return Elements.FirstOrDefault(x => x.ItemCategory == p_item.ItemCategory);
        }
    }
}
