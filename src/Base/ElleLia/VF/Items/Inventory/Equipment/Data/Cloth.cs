/*
 * Holds two serializable shapes: a cloth scheme pair that the cloth sets database rejects in
 * either order, and an item category with its schemes.
 */
using System;
using ElleLia.VF.Items.Data;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [Serializable]
    public struct IncompatibleClothElements
    {
        public ClothSchemeSO Element1;
        public ClothSchemeSO Element2;
    }

    [Serializable]
    public class ClothSetElement
    {
        public ItemCategorySO Category;
        public ClothSchemeSO[] Schemes;
    }
}
