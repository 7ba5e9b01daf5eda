/*
 * Item data for cloth that adds a maximum durability and the equippable settings, and answers
 * prefab requests by passing the gender and player flag straight to those settings.
 */
using System;
using ElleLia.VF.Items.Data;
using UnityEngine;
using UnityEngine.Analytics;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [Serializable]
    public class ClothData : ItemData, IPrefabItemData
    {
        [Space]
        [SerializeField, Min(0)] private ushort _maxDurability = 100;

        [SerializeField] private EquippableItemData _equippableData;
        public ushort MaxDurability => _maxDurability;
        public EquippableItemData EquippableData => _equippableData;

        public GameObject GetPrefab(Gender p_gender, bool p_forPlayer) =>
            _equippableData.GetPrefab(p_gender, p_forPlayer);
    }
}
