/*
 * Database element asset holding a statistic's base value, to which runtime modifiers are added.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.Core.Statistics.Data
{
    [CreateAssetMenu(menuName = "Definitions/Statistics/Statistic Definition")]
    public class StatisticDefinitionSO : DatabaseElementSO
    {
        [SerializeField] private float _baseValue;
        public float BaseValue => _baseValue;
    }
}
