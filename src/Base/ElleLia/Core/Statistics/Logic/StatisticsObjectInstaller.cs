/*
 * Installer that creates a statistics manager on its object's container from the statistic
 * definitions assigned in the inspector.
 */
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Statistics.Data;
using UnityEngine;

namespace ElleLia.Core.Statistics.Logic
{
    public class StatisticsObjectInstaller : ObjectContainerInstaller
    {
        [SerializeField]
        private StatisticDefinitionSO[] _statistics;

        public override void Install()
        {
            new StatisticsObjectManager(Container, _statistics);
        }
    }
}
