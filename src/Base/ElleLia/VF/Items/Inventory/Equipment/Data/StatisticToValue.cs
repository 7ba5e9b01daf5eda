/*
 * Maps one statistic's value to a multiplier: 1 + (value × valuePerPoint)^power / value, or
 * exactly 1 when the value is zero.
 */
using System;
using ElleLia.Core.Statistics.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [Serializable]
    public class StatisticToValue
    {
        public StatisticDefinitionSO StatisticDefinition;
        [Range(0, 5), Space, SerializeField] private float _power = 1.5f;
        [Range(0, 5), SerializeField]  private float _valuePerPoint = 0.25f;
        [Min(0), Space, SerializeField]  private float _testStatValue = 0;
        [Min(0), SerializeField]  private float _testItemValue = 0;
        private float RoundedModifiedTestValue => GetModifiedValue(_testStatValue, _testItemValue); 
        
        /// <summary>
        /// With the defaults 0.25 and 1.5, a value of 16 gives 4^1.5 = 8, so (16 + 8) / 16 = 1.5;
        /// the zero check avoids dividing by zero.
        /// </summary>
        public float GetModifier(float p_statValue)
        {
            float statMultiplier = Mathf.Pow(p_statValue * _valuePerPoint, _power);
            return p_statValue == 0 ? 1 : (p_statValue + statMultiplier) / p_statValue;
        }
        
        /// <summary>
        /// E.g. a test stat of 16 and an item value of 100 round to 150.
        /// </summary>
        private float GetModifiedValue(float p_statValue, float p_itemValue)
        {
            float mult = GetModifier(p_statValue);
            //apply multiplier to the item value
            return Mathf.Round(p_itemValue * mult); 
        }
    }
}
