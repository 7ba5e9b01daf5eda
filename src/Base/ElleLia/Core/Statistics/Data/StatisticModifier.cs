/*
 * Serializable flat amount added to a statistic; instances are compared by reference when removed.
 */
using System;
using UnityEngine;

namespace ElleLia.Core.Statistics.Data
{
    [Serializable]
    public class StatisticModifier
    {
        [SerializeField] private float _value;
        public float Value => _value;

        public StatisticModifier(float p_value)
        {
            _value = p_value;
        }
    }
}
