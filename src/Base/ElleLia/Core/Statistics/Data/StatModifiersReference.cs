/*
 * Serializable pairing of a statistic ID with modifiers whose values sum to one total.
 */
using System;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.Core.Statistics.Data
{
    [Serializable]
    public class StatModifiersReference
    {
        [SerializeField] private UintID _statID;
        [SerializeField] private StatisticModifier[] _modifiers;

        public UintID StatID => _statID;
        public StatisticModifier[] Modifiers => _modifiers;

        public StatModifiersReference(UintID p_statID, params StatisticModifier[] p_modifiers)
        {
            _statID = p_statID;
            _modifiers = p_modifiers;
        }

        public float SumModifiers()
        {
            // A plain sum that is 0 when empty; for example, 2 and -0.5 give 1.5.
            return _modifiers.Sum(x => x.Value);
        }

        public void AddModifier(StatisticModifier p_modifier)
        {
            // Builds a new array, so an array obtained earlier from Modifiers does not include the
            // addition.
            _modifiers = _modifiers.Append(p_modifier).ToArray();
        }
    }
}
