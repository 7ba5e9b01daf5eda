/*
 * Serializable equipment setup for one object: the slots it accepts, SlotType flags for which slot
 * kinds spawn prefabs, a bones map, and the slots assigned to the main, second and quiver hands.
 * All values are set in the inspector and exposed read-only.
 */
using System;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [Serializable]
    public class EquipmentObjectData
    {
        [SerializeField] private EquipmentSlotDefinitionSO[] _allowedSlots;
        [SerializeField] private SlotType _slotsToSpawnPrefabs;
        [SerializeField] private EquipmentBonesMap _bonesMap;
        [SerializeField] private EquipmentSlotDefinitionSO _mainHandSlot;
        [SerializeField] private EquipmentSlotDefinitionSO _secondHandSlot;
        [SerializeField] private EquipmentSlotDefinitionSO _quiverHandSlot;

        public EquipmentSlotDefinitionSO[] AllowedSlots => _allowedSlots;
        /// <summary>
        /// Internal, so only this assembly reads it.
        /// </summary>
        internal SlotType SlotsToSpawnPrefabs => _slotsToSpawnPrefabs;
        public EquipmentBonesMap BonesMap => _bonesMap;
        public EquipmentSlotDefinitionSO MainHandSlot => _mainHandSlot;
        public EquipmentSlotDefinitionSO SecondHandSlot => _secondHandSlot;
        public EquipmentSlotDefinitionSO QuiverHandSlot => _quiverHandSlot;
    }
}
