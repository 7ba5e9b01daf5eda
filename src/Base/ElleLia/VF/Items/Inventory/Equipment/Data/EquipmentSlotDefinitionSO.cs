/*
 * Asset that identifies an equipment slot by reference and carries only an icon.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [CreateAssetMenu(menuName = "Definitions/Equipment/Slot Definition")]
    public class EquipmentSlotDefinitionSO : ScriptableObject
    {
        public Sprite Icon;
    }
}
