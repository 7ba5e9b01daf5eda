/*
 * Database of cloth set schemes that also keeps accessory prefabs and a list of forbidden scheme
 * pairs, which CheckClothesCompatibility scans in order.
 */
using ElleLia.Core.Architecture.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [CreateAssetMenu(menuName = "Databases/Items/Inventory/Equipment/Cloth Sets Database")]
    public class ClothSetsDatabaseSO : DatabaseSO<ClothSetSchemeSO>
    {
        [field: SerializeField] public override ClothSetSchemeSO[] Elements { get; set; }
        [field: SerializeField] public GameObject[] Accessories { get; set; }
        [SerializeField] private IncompatibleClothElements[] _incompatibleClothElements = {};
        public IncompatibleClothElements[] IncompatibleClothElements => _incompatibleClothElements;
        public const uint ClothItemTypeID = 0x9_0004;

        /// <summary>
        /// Pairs match in either order: with an entry (A, B), both (A, B) and (B, A) return false,
        /// and an empty list makes every pair compatible.
        /// </summary>
        public bool CheckClothesCompatibility(ClothSchemeSO p_element1, ClothSchemeSO p_element2)
        {
            for (int i = 0; i < _incompatibleClothElements.Length; i++)
            {
                // && binds tighter than ||, so each side tests one ordering of the whole pair.
                if (p_element1 == _incompatibleClothElements[i].Element1 &&
                    p_element2 == _incompatibleClothElements[i].Element2 ||
                    p_element1 == _incompatibleClothElements[i].Element2 &&
                    p_element2 == _incompatibleClothElements[i].Element1)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
