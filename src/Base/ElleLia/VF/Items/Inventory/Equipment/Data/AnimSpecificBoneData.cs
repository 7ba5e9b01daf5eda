/*
 * Serializable pair that ties an animation asset to an overriding equipment bone definition.
 */
using System;
using ElleLia.Core.Animator.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [Serializable]
    public struct AnimSpecificBoneData
    {
        public AnimationDataSO Animation;
        public EquipmentBoneDefinitionSO OverridingBone;
    }
}
