/*
 * Database element listing, for each item category, the cloth schemes that make up a set.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.VF.Items.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [CreateAssetMenu(menuName = "Schemes/Items/Sets/Clothes Set Scheme")]
    public class ClothSetSchemeSO : DatabaseElementSO
    {
        [SerializeField] private List<ClothSetElement> _clothSetElements;
        /// <summary>
        /// E.g. Blue_Set_Scheme becomes "Blue Set " with a trailing space.
        /// </summary>
        public override string ElementName => name.Replace("_"," ").Replace("Scheme", string.Empty).Replace("Definition", string.Empty);

        public List<ClothSetElement> ClothSetElements => _clothSetElements;
    }
}
