/*
 * Serializable equip settings for an item: prefabs, local transforms and forced bones for the
 * player, common, male and female variants, plus covered body parts, equip and unequip sound
 * events and stat modifiers. GetTransform, GetPrefab and GetForcedBoneDefinition choose a variant
 * in the same order: the player variant when player settings are enabled and the caller is the
 * player, then the common variant under the Common policy, then the variant for the caller's
 * gender.
 */
using System;
using AK.Wwise;
using ElleLia.Core.Statistics.Data;
using UnityEngine;
using UnityEngine.Analytics;
using Event = AK.Wwise.Event;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [Serializable]
    public class EquippableItemData
    {
        /// <summary>
        /// Common uses one variant for all genders, while Separate picks one by gender.
        /// </summary>
        public enum PrefabsType
        {
            Common,
            Separate
        }

        [Serializable]
        public class EquipTransform
        {
            public Vector3 LocalPosition;
            public Vector3 LocalRotation;
            /// <summary>
            /// Scale defaults to one, while position and rotation default to zero.
            /// </summary>
            public Vector3 LocalScale = Vector3.one;
        }

        /// <summary>
        /// Takes effect only when the caller passes p_forPlayer as true.
        /// </summary>
        [SerializeField] private bool _seperatePlayerSettings;
        [SerializeField] private PrefabsType _prefabPolicy;


        [SerializeField]
        private EquipTransform _playerTransform = new EquipTransform();

        [SerializeField] private EquipTransform _commonTransform = new EquipTransform();
        [SerializeField] private EquipTransform _femaleTransform = new EquipTransform();
        [SerializeField] private EquipTransform _maleTransform = new EquipTransform();

        [SerializeField] private BodyPart _coveredBodyParts = 0;

        [SerializeField] private GameObject _playerPrefab;

        [SerializeField] private EquipmentBoneDefinitionSO _forcedPlayerBone;


        [SerializeField] private GameObject _prefab;
        [SerializeField] private EquipmentBoneDefinitionSO _forcedCommonBone;

        [SerializeField] private GameObject _femalePrefab;
        [SerializeField] private EquipmentBoneDefinitionSO _forcedFemaleBone;

        [SerializeField] private GameObject _malePrefab;
        [SerializeField] private EquipmentBoneDefinitionSO _forcedMaleBone;
        public BodyPart CoveredBodyParts => _coveredBodyParts;
        public Event EquipEvent => _equipEvent;
        public Event UnEquipEvent => _unEquipEvent;

        [SerializeField] private Event _equipEvent;
        [SerializeField] private Event _unEquipEvent;
        /// <summary>
        /// Read by EquipableValueModifierSO through schemes and by items when they are constructed.
        /// </summary>
        [SerializeField] private StatModifiersReference[] _statModifiers;
        public StatModifiersReference[] StatModifiers => _statModifiers;
        /// <summary>
        /// Example: with the Separate policy, a female non-player call returns _femaleTransform,
        /// and the same call for the player returns _playerTransform only if separate player
        /// settings are on.
        /// </summary>
        public EquipTransform GetTransform(Gender p_gender, bool p_forPlayer)
        {
            if (_seperatePlayerSettings && p_forPlayer)
                return _playerTransform;

            // Checked after the player settings, so a Common policy still yields the player
            // variant when that case applies.
            if (_prefabPolicy == PrefabsType.Common)
                return _commonTransform;

            switch (p_gender)
            {
                case Gender.Male:
                    return _maleTransform;

                case Gender.Female:
                    return _femaleTransform;

#pragma warning disable
                case Gender.Unknown:
#pragma warning restore
                // Unknown or any other gender logs an error and falls back to the common
                // transform.
                default:
                    Debug.LogError(
                        "Getting prefab for unknow gender with prefab politicy not set to common ends up with undefined behaviour!");
                    return _commonTransform;
            }
        }

        public GameObject GetPrefab(Gender p_gender, bool p_forPlayer)
        {
            if (_seperatePlayerSettings && p_forPlayer)
                return _playerPrefab;

            if (_prefabPolicy == PrefabsType.Common)
                return _prefab;

            switch (p_gender)
            {
                case Gender.Male:
                    return _malePrefab;

                case Gender.Female:
                    return _femalePrefab;

#pragma warning disable
                case Gender.Unknown:
#pragma warning restore
                // Falls back to the first non-null prefab among common, male and female.
                default:
                    Debug.LogError(
                        "Getting prefab for unknow gender with prefab politicy not set to common ends up with undefined behaviour!");
                    return _prefab ?? _malePrefab ?? _femalePrefab;
            }
        }

        public EquipmentBoneDefinitionSO GetForcedBoneDefinition(Gender p_gender, bool p_forPlayer)
        {
            if (_seperatePlayerSettings && p_forPlayer)
                return _forcedPlayerBone;

            if (_prefabPolicy == PrefabsType.Common)
                return _forcedCommonBone;

            switch (p_gender)
            {
                case Gender.Male:
                    return _forcedMaleBone;

                case Gender.Female:
                    return _forcedFemaleBone;

#pragma warning disable
                case Gender.Unknown:
#pragma warning restore
                // Uses the same fallback order as GetPrefab: common, then male, then female.
                default:
                    Debug.LogError(
                        "Getting prefab for unknow gender with prefab politicy not set to common ends up with undefined behaviour!");
                    return _forcedCommonBone ?? _forcedMaleBone ?? _forcedFemaleBone;
            }
        }
        
        /// <summary>
        /// Separate player settings stay false, so every getter returns the common variant whatever
        /// the gender; stat modifiers are an empty array rather than null, and the sound events
        /// stay unset.
        /// </summary>
        public static EquippableItemData CreateCommonPrefabData(GameObject p_prefab, BodyPart p_coveredBodyParts, EquipTransform p_commonTransform)
        {
            return new EquippableItemData
            {
                _prefabPolicy = PrefabsType.Common,
                _prefab = p_prefab,
                _commonTransform = p_commonTransform,
                _coveredBodyParts = p_coveredBodyParts,
                _statModifiers = Array.Empty<StatModifiersReference>()
            };
        }
    }
}
