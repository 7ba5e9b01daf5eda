/*
 * Runtime statistic that combines a definition's base value with a list of modifiers.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Statistics.Data;

namespace ElleLia.Core.Statistics.Logic
{
    public class Statistic : IStatistic
    {
        private readonly StatisticDefinitionSO _definition;
        private readonly List<StatisticModifier> _modifiers = new List<StatisticModifier>();

        /// <summary>
        /// Recomputed on each read: base 10 with modifiers +5 and -2 gives 13.
        /// </summary>
        public float Value => _definition.BaseValue + _modifiers.Sum(x => x.Value);

        public Statistic(StatisticDefinitionSO p_definition)
        {
            _definition = p_definition;
        }

        public void AddModifier(StatisticModifier p_modifier)
        {
            _modifiers.Add(p_modifier);
        }

        public void RemoveModifier(StatisticModifier p_modifier)
        {
            // Removes one reference-equal occurrence; a modifier added twice needs two removals,
            // and an absent one is ignored.
            _modifiers.Remove(p_modifier);
        }
    }
}
