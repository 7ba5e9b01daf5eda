/*
 * Runtime item instance pairing an ID and GUID with shared ItemData, from which it forwards name,
 * icon and category. Save and Load call protected hooks that are empty here, so subclasses add
 * their own persisted state. Durability reads 100 unless overridden.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Logic;
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    public class Item
    {
        private readonly ItemData _data;

        public UlongID ID { get; }
        public Guid GUID { get; }
        public string Name => _data.Name;
        public Sprite Icon => _data.Icon;
        public ItemCategorySO ItemCategory => _data.Category;

        public Item(UlongID p_id, Guid p_guid, ItemData p_data)
        {
            ID = p_id;
            GUID = p_guid;
            _data = p_data;
        }

        /// <summary>
        /// Shares the source item's ItemData reference, so both items read the same name, icon and
        /// category.
        /// </summary>
        public Item(Item p_item) : this(p_item.ID, p_item.GUID, p_item._data)
        {
        }

        public virtual float GetDurabilityPercentage() => 100;

        public void Save(ISaveRegisterController p_register) => OnSave(p_register);

        public void Load(ILoadRegisterController p_register) => OnLoad(p_register);

        protected virtual void OnSave(ISaveRegisterController p_register) { }

        protected virtual void OnLoad(ILoadRegisterController p_register) { }
    }
}
