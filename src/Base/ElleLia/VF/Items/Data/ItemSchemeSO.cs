/*
 * Asset that creates items: it passes its own ID value and 0 to a UlongID and adds a fresh GUID,
 * and a subclass builds the Item.
 */
using System;
using ElleLia.Core.Architecture.Data;

namespace ElleLia.VF.Items.Data
{
    public abstract class ItemSchemeSO : DatabaseElementSO
    {
        public abstract ItemData Data { get; }

        public Item CreateItem() => CreateItem(new UlongID(ElementID.Value, 0), Guid.NewGuid());

        protected abstract Item CreateItem(UlongID p_id, Guid p_guid);
    }
}
