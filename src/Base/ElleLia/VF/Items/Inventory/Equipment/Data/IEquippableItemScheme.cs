/*
 * Lets code such as EquipableValueModifierSO read equip settings from a scheme before any item
 * exists.
 */
using ElleLia.Core.Statistics.Data;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    public interface IEquippableItemScheme
    {
        EquippableItemData EquippableData { get; }
    }
}
