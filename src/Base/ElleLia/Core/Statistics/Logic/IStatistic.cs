/*
 * Contract for a statistic whose value changes as modifiers are added or removed.
 */
using ElleLia.Core.Statistics.Data;

namespace ElleLia.Core.Statistics.Logic
{
    public interface IStatistic
    {
        float Value { get; }
        void AddModifier(StatisticModifier p_modifier);
        void RemoveModifier(StatisticModifier p_modifier);
    }
}
