/*
 * Per-object manager that keeps one runtime statistic per definition, keyed by the definition's
 * ElementID.
 */
using System.Linq;
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Statistics.Data;

namespace ElleLia.Core.Statistics.Logic
{
    public class StatisticsObjectManager : LogicManager<IObjectContainer>, IStatisticsObjectManager
    {
        private readonly Dictionary<UintID, Statistic> _statistics;

        public StatisticsObjectManager(IObjectContainer p_container, StatisticDefinitionSO[] p_definitions) : base(p_container)
        {
            // Two definitions with the same ElementID make ToDictionary throw ArgumentException.
            _statistics = p_definitions.ToDictionary(x => x.ElementID, x => new Statistic(x));
        }

        public IStatistic GetStatistic(UintID p_statisticID)
        {
            // Unknown IDs return null.
            return _statistics.GetValueOrDefault(p_statisticID);
        }
    }
}
