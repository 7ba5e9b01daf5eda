/*
 * Asset that holds one ClothData and builds ClothItems from it; every item created by the same
 * asset receives that same ClothData instance.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [CreateAssetMenu(menuName = "Schemes/Items/Cloth Item Scheme")]
    public class ClothSchemeSO : ItemSchemeSO, IEquippableItemScheme
    {
        /// <summary>
        /// Initialized so Data is not null on a new asset.
        /// </summary>
        [SerializeField] private ClothData _data = new();
        public override ItemData Data => _data;

        public EquippableItemData EquippableData => _data.EquippableData;

        protected override Item CreateItem(UlongID p_id, Guid p_guid) => new ClothItem(p_id, p_guid, _data);
    }
}
