/*
 * Contract for looking up an object's statistic by ID.
 */
using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.Statistics.Logic
{
    public interface IStatisticsObjectManager
    {
        IStatistic GetStatistic(UintID p_statisticID);
    }
}
