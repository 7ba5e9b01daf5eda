/*
 * Database of bone definition assets; the field-targeted SerializeField lets Unity serialize the
 * backing field of the overriding Elements property.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [CreateAssetMenu(menuName = "Databases/Items/Inventory/Equipment/Equipment Bones Database")]
    public class EquipmentBonesDatabaseSO : DatabaseSO<EquipmentBoneDefinitionSO>
    {
        [field: SerializeField] public override EquipmentBoneDefinitionSO[] Elements { get; set; }
    }
}
