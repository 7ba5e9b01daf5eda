/*
 * Database element naming one equipment bone, e.g. Left_Hand_Definition displays as "Left Hand "
 * with a trailing space.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [CreateAssetMenu(menuName = "Definitions/Items/Inventory/Equipment/Bone Definition")]
    public class EquipmentBoneDefinitionSO : DatabaseElementSO
    {
        public override string ElementName => name.Replace("_"," ").Replace("Definition", "");
    }
}
