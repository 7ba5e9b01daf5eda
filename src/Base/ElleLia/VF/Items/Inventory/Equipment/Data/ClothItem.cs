/*
 * Runtime cloth item that is both equippable and durable. The constructor seeds durability and
 * stat modifiers from its ClothData, TakeDurability and RepairDurability change the current value
 * and raise events, and OnSave and OnLoad persist only the current durability, so the maximum
 * comes from data each time the item is built.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Data;
using ElleLia.Core.Save.Logic;
using ElleLia.Core.Statistics.Data;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    public class ClothItem : Item, IEquippableItem, IDurableItem
    {
        public Item Item => this;

        public ushort MaxDurability { get; private set; }
        public StatModifiersReference[] StatModifiers { get; }
        public DurabilityType DurabilityType => DurabilityType.Indestructible;
        public event Action<IDurableItem> OnDestroy;
        public event Action<IDurableItem> OnDurabilityTaken;
        public event Action<IDurableItem> OnDurabilityRepaired;
        public EquippableItemData EquippableData { get; }
        public float Durability { get; set; }

        /// <summary>
        /// Durability starts at the maximum, so a new item reports 100 percent.
        /// </summary>
        public ClothItem(UlongID p_id, Guid p_guid, ClothData p_data) : base(p_id, p_guid, p_data)
        {
            MaxDurability = p_data.MaxDurability;
            Durability = MaxDurability;
            EquippableData = p_data.EquippableData;
            StatModifiers = ItemsUtils.CopyStatModifiers(EquippableData.StatModifiers);
        }

        Sprite IEquippableItem.Icon => Icon;
        UlongID IDurableItem.ID => ID;
        Guid IDurableItem.GUID => GUID;

        /// <summary>
        /// The stat ID must be among StatModifiers, because the lookup below returns null
        /// otherwise.
        /// </summary>
        public void AddStatisticModifierValue(UintID p_statisticID, StatisticModifier p_modifier)
        {
            StatModifiersReference modifiers = GetStatisticModifiersReference(p_statisticID);
            modifiers.AddModifier(p_modifier);
        }

        /// <summary>
        /// Linear search in which the first entry with a matching StatID wins; null means the item
        /// has no modifiers for that stat.
        /// </summary>
        public StatModifiersReference GetStatisticModifiersReference(UintID p_statisticID)
        {
            foreach (StatModifiersReference modifiersReference in StatModifiers)
            {
                if (modifiersReference.StatID.Equals(p_statisticID))
                {
                    return modifiersReference;
                }
            }

            return null;
        }

        /// <summary>
        /// Floors to a whole percent, e.g. 37.9 of 100 gives 37.
        /// </summary>
        public override float GetDurabilityPercentage()
        {
            return Mathf.FloorToInt((Durability / MaxDurability) * 100);
        }

        /// <summary>
        /// Durability is not clamped at zero, so OnDestroy is raised again on each later call while
        /// it stays at or below zero; OnDurabilityTaken always fires first.
        /// </summary>
        public virtual void TakeDurability(float p_durability)
        {
            Durability -= p_durability;
            OnDurabilityTaken?.Invoke(this);
            if (Durability <= 0)
                OnDestroy?.Invoke(this);
        }

        /// <summary>
        /// Clamps at MaxDurability, e.g. 90 + 25 with a maximum of 100 gives 100.
        /// </summary>
        public void RepairDurability(float p_durability)
        {
            Durability = Mathf.Min(Durability + p_durability, MaxDurability);
            OnDurabilityRepaired?.Invoke(this);
        }

        /// <summary>
        /// Current Durability is left as it is, even when it is above the new maximum.
        /// </summary>
        public void SetMaxDurability(ushort p_maxDurability)
        {
            MaxDurability = p_maxDurability;
        }

        /// <summary>
        /// Raises no event and applies no clamp.
        /// </summary>
        public void SetDurability(float p_durability)
        {
            Durability = p_durability;
        }

        /// <summary>
        /// Only Durability is written, under key 0.
        /// </summary>
        protected override void OnSave(ISaveRegisterController p_register)
        {
            p_register.SetValue(0u, Durability, true);
        }

        protected override void OnLoad(ILoadRegisterController p_register)
        {
            Durability = p_register.GetValue<float>(0u, true);
        }
    }
}
