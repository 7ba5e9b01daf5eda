/*
 * Database element tying an item category to its equipment slot, bone, prefab spawn restriction,
 * object name, per-animation overrides and behaviour flags.
 */
using System;
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Items.Data;
using JetBrains.Annotations;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [CreateAssetMenu(menuName = "Definitions/Equipment/Item Category")]
    public class EquippableItemCategorySO : DatabaseElementSO
    {
        public ItemCategorySO ItemCategory;
        public EquipmentSlotDefinitionSO SlotDefinition;
        public EquipmentBoneDefinitionSO boneDefinition;
        public SlotType SpawnPrefabRestriction;
        public string GameObjectName;
        public CustomAnimationData[] CustomAnimationsData;
        public bool IgnorePrefab;
        public bool CanBeShortcuted;
        public bool CanPlaySelectAnimation;
        public bool CanPlayDeselectAnimation;
        /// <summary>
        /// Every "SO" becomes a space, e.g. Bow_SO gives "Bow  " with two trailing spaces.
        /// </summary>
        public override string ElementName => name.Replace("_", " ").Replace("SO", " ");

        /// <summary>
        /// Per-animation override in which Bone and GameObjectName are marked as possibly null.
        /// </summary>
        [Serializable]
        public class CustomAnimationData
        {
            public AnimationDataSO Animation;
            [CanBeNull] public EquipmentBoneDefinitionSO Bone;
            [CanBeNull] public string GameObjectName;
        }
    }
}
