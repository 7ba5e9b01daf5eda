/*
 * Serializable links from a bone definition asset to a scene Transform, grouped into an
 * array-based bones map.
 */
using System;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [Serializable]
    public struct EquipmentBone
    {
        public EquipmentBoneDefinitionSO BoneDefinitionSo;
        public Transform BoneTransform;
    }

    [Serializable]
    public struct EquipmentBonesMap
    {
        public EquipmentBone[] Bones;
    }
}
