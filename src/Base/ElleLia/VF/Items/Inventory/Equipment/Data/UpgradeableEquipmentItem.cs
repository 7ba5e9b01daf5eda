/*
 * Equipment item built from an item and a prefab that also carries an upgrades controller,
 * satisfying IUpgradeableItem.
 */
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    public class UpgradeableEquipmentItem : UniversalEquipmentItem, IUpgradeableItem
    {
        public UpgradesController UpgradesController { get; }

        public UpgradeableEquipmentItem(Item p_item, GameObject p_prefab, UpgradesController p_upgrades) : base(p_item, p_prefab)
        {
            UpgradesController = p_upgrades;
        }
    }
}
