/*
 * Serializable upgrade that adds its stat modifiers to one statistic on Activate and removes them
 * on Deactivate. The statistic is found through the container's statistics manager by the
 * reference's stat ID.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Statistics.Data;
using ElleLia.Core.Statistics.Logic;
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    [Serializable]
    public class ItemUpgrade
    {
        [SerializeField] private StatModifiersReference _modifiers;

        public ItemUpgrade(StatModifiersReference p_modifiers)
        {
            _modifiers = p_modifiers;
        }

        public void Activate(IObjectContainer p_container) => SetModifiers(p_container, true);

        public void Deactivate(IObjectContainer p_container) => SetModifiers(p_container, false);

        /// <summary>
        /// Both directions walk the same modifier objects from _modifiers, so Deactivate hands the
        /// statistic exactly the instances Activate added.
        /// </summary>
        private void SetModifiers(IObjectContainer p_container, bool p_apply)
        {
            IStatistic statistic = p_container.GetElement<IStatisticsObjectManager>(true).GetStatistic(_modifiers.StatID);
            foreach (StatisticModifier modifier in _modifiers.Modifiers)
            {
                if (p_apply)
                    statistic.AddModifier(modifier);
                else
                    statistic.RemoveModifier(modifier);
            }
        }
    }
}
