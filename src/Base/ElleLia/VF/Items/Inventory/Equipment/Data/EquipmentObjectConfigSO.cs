/*
 * Asset listing equipment slot definitions, exposed through a getter that returns the same array,
 * so callers can still change its elements.
 */
using ElleLia.Core.Save.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [CreateAssetMenu(menuName = "Configs/Items/Inventory/Equipment/Equipment Object Config")]
    public class EquipmentObjectConfigSO : ScriptableObject
    {
        [SerializeField] private EquipmentSlotDefinitionSO[] _eqSlots;
        public EquipmentSlotDefinitionSO[] EqSlots => _eqSlots;
    }
}
