/*
 * Inspector-serialized static item fields (name, icon and category), exposed read-only and
 * forwarded by Item.
 */
using System;
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    [Serializable]
    public class ItemData
    {
        [SerializeField] private string _name;
        [SerializeField] private Sprite _icon;
        [SerializeField] private ItemCategorySO _category;

        public string Name => _name;
        public Sprite Icon => _icon;
        public ItemCategorySO Category => _category;
    }
}
