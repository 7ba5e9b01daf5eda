/*
 * Quest node that completes when the player equips an item of the configured scheme. While
 * enabled, it listens to the equipment manager's OnEquipped event. On a match it sets a 0-or-1
 * counter and publishes update and process. The counter feeds a localized objective string and is
 * persisted as a single saved value.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Save.Logic;
using ElleLia.Helpers;
using ElleLia.VF.Items.Data;
using ElleLia.Core.Quests.Data;
using ElleLia.Core.Quests.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Quests.Logic
{
    [NodeGroup("Inventory")]
    public class EquipItemQuestNode : QuestNode
    {
        [SerializeField]
        private ItemSchemeSO _itemScheme = default;

        private IEquipmentPlayerManager _equipmentManager;
        /// <summary>
        /// Holds 0 or 1. It is formatted as progress against a fixed target of 1 in
        /// GetObjectiveText.
        /// </summary>
        private int _isEquipped = 0;

        private static readonly string _key = "equip_item";

        protected override void OnInitialize(IObjectContainer p_playerContainer)
        {
            // Resolved here because OnEnabled and OnDisabled subscribe through this reference.
            _equipmentManager = p_playerContainer.GetElement<IEquipmentPlayerManager>(true);
        }

        protected override void OnEnabled(IObjectContainer p_playerContainer)
        {
            _equipmentManager.OnEquipped += EquipItemHandler;
        }

        protected override void OnDisabled(IObjectContainer p_playerContainer)
        {
            _equipmentManager.OnEquipped -= EquipItemHandler;
        }

        protected override void ResetData()
        {
            _isEquipped = 0;
        }

        /// <summary>
        /// Compares the item ID's Uint1 with the scheme's ElementID value, and ignores any other
        /// item. A repeat match keeps the counter at 1 but publishes again.
        /// </summary>
        private void EquipItemHandler(EquipmentSlot p_slot)
        {
            if (p_slot.ItemStack.Item.ID.Uint1 != _itemScheme.ElementID.Value)
                return;
            _isEquipped = 1;
            this.PublishOnUpdate();
            this.PublishOnProcess();
        }

        public override string GetObjectiveText()
        {
            // The format string receives the item name, the current counter, and the target of 1.
            return string.Format(LocalizationManager.GetLocalizedText("Quests", _key), 
                _itemScheme.Data.Name, 
                _isEquipped, 
                1);
        }

        protected override string SaveRegisterGuid() { return "b3178da7-9fbf-4b16-89ef-90e10b95af71"; }

        protected override void OnSave(ISaveRegisterController p_register)
        {
            // The single key 0 written here is the one OnLoad reads back.
            p_register.SetValue(0, _isEquipped);
        }

        protected override void OnLoad(ILoadRegisterController p_register)
        {
            _isEquipped = p_register.GetValue<int>(0);
        }
    }
}
