/*
 * Turns an equippable item's stat modifiers into a value multiplier. Both GetModifier overloads
 * return 1 for input that is not equippable or has no modifiers. Otherwise GetModification walks
 * the modifiers, finds each stat's StatisticToValue mapping and combines the results by adding or
 * multiplying, as the configured calculation type says.
 */
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Statistics.Data;
using ElleLia.VF.Items.Data;
using UnityEngine;
using ValueCalculationType = ElleLia.VF.Items.Data.ValueCalculationType;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [CreateAssetMenu(menuName = "Definitions/Items/Value Calculation Modifiers/Equipment Value Modifier")]
    public class EquipableValueModifierSO : ItemValueModifierSO
    {
        [SerializeField] private ValueCalculationType _statToValueCalcType;
        [SerializeField] private StatisticToValue[] _statsToValue;

        public override float GetModifier(Item p_item)
        {
            IEquippableItem item = p_item as IEquippableItem;
            // The property pattern also rejects a null cast result and a null StatModifiers array.
            if (item is not { StatModifiers: { Length: > 0 }})
            {
                return 1;
            }
            else
            {
                return GetModification(item.StatModifiers);   
            }
        }

        public override float GetModifier(ItemSchemeSO p_scheme)
        {
            IEquippableItemScheme scheme = p_scheme as IEquippableItemScheme;
            if (scheme is not { EquippableData: { StatModifiers: { Length: > 0 }} })
            {
                return 1;
            }
            
            StatModifiersReference[] itemStatModifiers = scheme.EquippableData.StatModifiers;
            return GetModification(itemStatModifiers); 
        }

        public override bool IsValid => _statsToValue is { Length: > 0 };

        private float GetModification(StatModifiersReference[] p_stats)
        {
            float valueModification = 1; //start with a 100% modification
            for (int i = 0; i < p_stats.Length; i++)
            {
                // Stats with no configured mapping are skipped and leave the result unchanged.
                StatisticToValue statToValue = GetStatToValue(p_stats[i].StatID);
                if (statToValue == null)
                    continue;
                
                //depending on the calculation type modify the item worth using the statistic
                switch (_statToValueCalcType)
                {
                    // Worked example with two stats that each map to 1.5: Addition gives 1 + 0.5 +
                    // 0.5 = 2, and Multiplication gives 1.5 × 1.5 = 2.25; any other type leaves
                    // the value as it is.
                    case ValueCalculationType.Addition:
                        valueModification += statToValue.GetModifier(p_stats[i].SumModifiers()) - 1; //-1 because addition is adding values not multiplying
                        break;
                    case ValueCalculationType.Multiplication:
                        valueModification *= statToValue.GetModifier(p_stats[i].SumModifiers());
                        break;
                }
            }

            return valueModification;
        }
        
        /// <summary>
        /// When one stat has duplicate mappings the first wins; the result is null when none match
        /// or none are configured.
        /// </summary>
        private StatisticToValue GetStatToValue(UintID p_statDefinitionID)
        {
            if (_statsToValue is { Length: > 0 })
            {
                return _statsToValue.FirstOrDefault(x =>
                    x.StatisticDefinition.ElementID == p_statDefinitionID);
            }
            else
            {
                return null;
            }
        }
    }
}
