/*
 * Tracks which inventory item stack sits in each equipment slot of one object container, and
 * applies or reverts the side effects of equipping an item. Those effects are stat modifiers, item
 * upgrades and a spawned prefab on a bone. Equip and unequip calls resolve the slot from the
 * item's category in the categories database, ask subscribers whether they may proceed, and raise
 * events around the change. InitializeElement must run before any equip or unequip, because it
 * fetches the inventory and statistics managers those paths use. Save and Load store each equipped
 * item's ID and GUID in runtime registers, then re-equip the matching inventory stacks on load.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Helpers;
using ElleLia.Core.Save.Logic;
using ElleLia.Core.Statistics.Data;
using ElleLia.Core.Statistics.Logic;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using ElleLia.VF.Save.Logic;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    /// <summary>
    /// Each slot holds at most one stack, and a slot is found by comparing its definition with the
    /// one an item category points to. Equipping into an occupied slot therefore unequips the
    /// current occupant first.
    /// </summary>
    public class EquipmentObjectManager : LogicManager<IObjectContainer>, IEquipmentObjectManager, ISavableObjectManager
    {
        protected readonly EquippableItemCategoriesDatabase _categoriesDatabase;
        protected readonly EquipmentObjectData _data;
        protected readonly EquipmentSceneManager _sceneManager;

        /// <summary>
        /// Built once in the constructor with one entry per allowed slot definition, in the same
        /// order; the array's length never changes afterwards.
        /// </summary>
        private readonly EquipmentSlot[] _slots;

        private IInventoryObjectManager _inventoryManager;
        private IStatisticsObjectManager _statsManager;

        /// <summary>
        /// These stay null when the data's hand or quiver definition is not among the allowed
        /// slots, which is why the item getters below use null-conditional access.
        /// </summary>
        protected readonly EquipmentSlot _mainHandSlot;
        protected readonly EquipmentSlot _secondHandSlot;
        protected readonly EquipmentSlot _quiverHandSlot;

        public EquippableItemCategoriesDatabase CategoriesDatabase => _categoriesDatabase;
        public EquipmentSlot[] Slots => _slots;
        public IInventoryObjectManager Inventory => _inventoryManager;

        /// <summary>
        /// Fixed identifier under which this manager's data is registered in the save system;
        /// changing it detaches previously saved data.
        /// </summary>
        public string SaveRegisterID => "08cc5c59-dd96-41f3-ad5d-4ae2eb8a2a09";
        public bool CanSaveObject => true;
        public event Action<EquipmentSlot> OnEquipped;
        public event Action<EquipmentSlot> OnBeforeUnequipped;
        public event Action<EquipmentSlot, Item> OnUnequipped;
        public event Action OnSwitched;

        /// <summary>
        /// Both veto events are invoked with the AND operation, so a single subscriber returning
        /// false blocks the action.
        /// </summary>
        public event BoolDelegate<Item> OnCanEquip;
        public event BoolDelegate<Item> OnCanUnEquip;

        public EquipmentObjectManager(IObjectContainer p_container, EquipmentObjectData p_data) : base(p_container)
        {
            this._sceneManager = Container.Scene.GetElement<EquipmentSceneManager>();
            _data = p_data;
            // Takes the first database of this type that the project returns.
            _categoriesDatabase = Container.Scene.Project.Databases.GetDatabasesOfType<EquippableItemCategoriesDatabase>()[0];

            _slots = new EquipmentSlot[_data.AllowedSlots.Length];
            for (int i = 0; i < _data.AllowedSlots.Length; i++)
            {
                EquipmentSlotDefinitionSO slotDefinition = _data.AllowedSlots[i];
                _slots[i] = new EquipmentSlot(slotDefinition);
            }

            // GetSlotByDefinition searches _slots, so the slots must be built before these lookups
            // run.
            _mainHandSlot = GetSlotByDefinition(p_data.MainHandSlot);
            _secondHandSlot = GetSlotByDefinition(p_data.SecondHandSlot);
            _quiverHandSlot = GetSlotByDefinition(p_data.QuiverHandSlot);
        }

        /// <summary>
        /// Resolves sibling managers here rather than in the constructor. It also hooks inventory
        /// removals so that an equipped stack leaving the inventory is unequipped.
        /// </summary>
        public void InitializeElement()
        {
            _statsManager = Container.GetElement<IStatisticsObjectManager>();
            _inventoryManager = Container.GetElement<IInventoryObjectManager>();

            _inventoryManager.OnRemoveStack += ItemStackRemovedHandler;

            OnInitialize();
        }
        /// <summary>
        /// Unsubscribes the handler added in InitializeElement; calling this before initialization
        /// would dereference a null inventory manager.
        /// </summary>
        public void DisposeElement()
        {
            _inventoryManager.OnRemoveStack -= ItemStackRemovedHandler;
            OnDispose();
        }
        protected virtual void OnInitialize() { }
        protected virtual void OnDispose() { }

        public EquipmentSlot GetHandSlot()
        {
            return _mainHandSlot;
        }
        public EquipmentSlot GetSecondHandSlot()
        {
            return _secondHandSlot;
        }
        public EquipmentSlot GetQuiverSlot()
        {
            return _quiverHandSlot;
        }

        public Item GetItemInHand()
        {
            return _mainHandSlot?.ItemStack?.Item;
        }
        public Item GetItemInSecondHand()
        {
            return _secondHandSlot?.ItemStack?.Item;
        }
        public Item GetItemInQuiver()
        {
            return _quiverHandSlot?.ItemStack?.Item;
        }

        public T GetItemInHand<T>() where T : Item
        {
            return _mainHandSlot?.ItemStack?.Item as T;
        }
        public T GetItemInSecondHand<T>() where T : Item
        {
            return _secondHandSlot?.ItemStack?.Item as T;
        }
        public T GetItemInQuiver<T>() where T : Item
        {
            return _quiverHandSlot?.ItemStack?.Item as T;
        }

        /// <summary>
        /// Returns the item of the first slot whose definition matches, or null when that slot is
        /// empty.
        /// </summary>
        public Item GetItemInSlot(EquipmentSlotDefinitionSO p_definition)
        {
            EquipmentSlot slot = GetSlotByDefinition(p_definition);
            return slot.ItemStack?.Item;
        }

        /// <summary>
        /// True only when the item's category maps to exactly the given slot definition; a null
        /// stack, a non-equippable item or an unmapped category gives false.
        /// </summary>
        public bool CanEquipToSlot(ItemStack p_itemStack, EquipmentSlotDefinitionSO p_definition)
        {
            EquipmentSlot slotForCurrentItem = GetSlot(p_itemStack);
            if (slotForCurrentItem == null)
                return false;

            return slotForCurrentItem.Definition == p_definition;
        }
        /// <summary>
        /// Compares each slot's stack with the given one, so a different stack holding the same
        /// item does not count.
        /// </summary>
        public bool IsEquipped(ItemStack p_itemStack)
        {
            return _slots.Any(slot => slot.ItemStack == p_itemStack);
        }

        /// <summary>
        /// Bypasses the OnCanEquip veto, the category lookup and the inventory lookup, and places
        /// the given stack directly in the caller's slot with the caller's category. An occupant is
        /// removed with the unequip veto ignored, so only a missing slot definition can stop the
        /// replacement.
        /// </summary>
        public virtual bool ForceEquipToSlot(ItemStack p_itemStack, EquippableItemCategorySO p_category, EquipmentSlot p_slot)
        {
            Item item = p_itemStack.Item;

            if (item == null || item is not IEquippableItem eqItem)
            {
                Debug.LogError($"[{Container.GameObject.name}] Tried to equip item (\"{item?.Name ?? "NULL"}\") that is not Equippable!!");
                return false;
            }

            if (p_slot.ItemStack != null)
            {
                Debug.Log($"[{Container.GameObject.name}] Replace item in equipped slot {p_slot.Definition.name}");
                if (!UnEquipSlot(p_slot.Definition, true, true))
                    return false;

                OnSwitched?.Invoke();
            }

            p_slot.SetItem(p_itemStack, eqItem, p_category);

            SetEquippableModifiers(eqItem.StatModifiers, true);
            SetItemUpgrades(item, true);
            if(!p_category.IgnorePrefab)
                SpawnPrefab(p_slot);
            OnEquip(p_slot);

            OnEquipped?.Invoke(p_slot);
            return true;
        }

        /// <summary>
        /// Delegates to Equip(Item), then marks the passed stack Equipped. A null stack gives a
        /// null item, which Equip(Item) rejects with false.
        /// </summary>
        public virtual bool Equip(ItemStack p_itemStack)
        {
            Item item = p_itemStack?.Item;
            if (Equip(item))
            {
                if (p_itemStack.State != ItemStackState.Equipped)
                {
                    p_itemStack.State = ItemStackState.Equipped;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// The veto runs before the null check, so subscribers may receive a null item.
        /// </summary>
        public virtual bool Equip(Item p_item)
        {
            if (OnCanEquip != null && !OnCanEquip.InvokeAllMembers(BoolDelegateOperation.AND, p_item))
            {
                Debug.Log($"[{Container.GameObject.name}] Equip item {p_item?.Name} [{p_item?.ID} has been blocked!");
                return false;
            }

            if (p_item == null || p_item is not IEquippableItem eqItem)
            {
                Debug.LogError($"[{Container.GameObject.name}] Tried to equip item (\"{p_item?.Name ?? "NULL"}\") that is not Equippable!!");
                return false;
            }

            EquippableItemCategorySO itemCategory = _categoriesDatabase.GetCategoryByItem(p_item);
            if (itemCategory == null)
            {
                Debug.LogError($"[{Container.GameObject.name}] Failed to find matching equippable category for item \"{p_item.Name} [{p_item.ID.ToHex()}]\"");
                return false;
            }

            EquipmentSlot slot = GetSlotByCategory(itemCategory);
            if (slot == null)
            {
                Debug.LogError($"[{Container.GameObject.name}] Failed to find slot for category \"{itemCategory.ElementName}\"");
                return false;
            }

            // The slot receives the inventory's stack for this item, not any stack a caller may be
            // holding.
            ItemStack itemStack = _inventoryManager.GetStack(p_item);
            if (itemStack == null)
            {
                Debug.LogError($"[{Container.GameObject.name}] Failed to find inventory stack for item \"{p_item.Name}\" [{p_item.ID.ToHex()}]");
                return false;
            }

            // Unlike ForceEquipToSlot, this replacement respects the unequip veto, so a blocked
            // occupant also blocks the new equip. OnSwitched fires only after the old item is
            // actually removed.
            if (slot.ItemStack != null)
            {
                Debug.Log($"[{Container.GameObject.name}] Replace item in equipped slot {slot.Definition.name}");
                if (!UnEquipSlot(slot.Definition))
                    return false;

                OnSwitched?.Invoke();
            }

            slot.SetItem(itemStack, eqItem, itemCategory);

            // Modifiers and upgrades are applied after the slot is filled, and before the prefab
            // spawns and OnEquipped is raised.
            SetEquippableModifiers(eqItem.StatModifiers, true);
            SetItemUpgrades(p_item, true);
            if(!itemCategory.IgnorePrefab)
                SpawnPrefab(slot);
            OnEquip(slot);

            OnEquipped?.Invoke(slot);
            return true;
        }

        /// <summary>
        /// An empty slot counts as success here (true), whereas UnEquip(EquipmentSlot) treats an
        /// empty slot as a failure.
        /// </summary>
        public bool UnEquipSlot(EquipmentSlotDefinitionSO p_slotDefinition, bool p_postAudio = true, bool p_ignoreDelegate = false)
        {
            EquipmentSlot slot = GetSlotByDefinition(p_slotDefinition);
            if (slot == null)
            {
                Debug.LogError($"[{Container.GameObject.name}] Failed to find slot for category \"{p_slotDefinition.name}\"");
                return false;
            }

            if (!slot.HasItem)
                return true;

            if(!p_ignoreDelegate && OnCanUnEquip != null && !OnCanUnEquip.InvokeAllMembers(BoolDelegateOperation.AND, slot.ItemStack.Item))
            {
                Debug.Log($"[{Container.GameObject.name}] UnEquip item {slot.ItemStack.Item.Name} [{slot.ItemStack.Item.ID} has been blocked!");
                return false;
            }

            // Listeners see the slot still filled and the stat modifiers still applied at this
            // point.
            OnBeforeUnequipped?.Invoke(slot);

            Item item = slot.ItemStack.Item;
            SetEquippableModifiers(slot.EqItem.StatModifiers, false);
            SetItemUpgrades(item, false);
            // Restores the stack to the state it had before being equipped.
            slot.ItemStack.State = slot.ItemStack.PreviousState;
            // Runs before the slot is cleared, so overrides of OnUnEquip can still read the item
            // and the spawned object.
            OnUnEquip(slot, p_postAudio);
            slot.SetItem(null, null, null);
            slot.GO = null;

            OnUnequipped?.Invoke(slot, item);
            return true;
        }

        public bool UnEquip(ItemStack p_itemStack, bool p_postAudio = true, bool p_ignoreDelegate = false)
        {
            if (p_itemStack.Item == null)
                return false;

            return UnEquip(p_itemStack.Item, p_postAudio, p_ignoreDelegate);
        }
        /// <summary>
        /// Finds the slot from the item's category rather than by searching for the item, so it
        /// unequips whatever occupies that category's slot.
        /// </summary>
        public bool UnEquip(Item p_item, bool p_postAudio = true, bool p_ignoreDelegate = false)
        {
            if (p_item == null)
            {
                Debug.Log($"[{Container.GameObject.name}] Tried to un equip null item!");
                return false;
            }

            EquipmentSlot slot = GetSlotForItem(p_item);
            if (slot == null)
                return false;

            return UnEquip(slot, p_postAudio, p_ignoreDelegate);
        }
        /// <summary>
        /// In this path the stack state and the stat modifiers are reverted before
        /// OnBeforeUnequipped fires, the reverse of UnEquipSlot's order.
        /// </summary>
        public bool UnEquip(EquipmentSlot p_slot, bool p_postAudio = true, bool p_ignoreDelegate = false)
        {
            if (!p_slot.HasItem)
            {
                Debug.Log($"[{Container.GameObject.name}] Tried to un equip empty slot (\"{p_slot.Definition.name}\")!");
                return false;
            }

            if (!p_ignoreDelegate && OnCanUnEquip != null && !OnCanUnEquip.InvokeAllMembers(BoolDelegateOperation.AND, p_slot.ItemStack.Item))
            {
                Debug.Log($"[{Container.GameObject.name}] UnEquip item {p_slot.ItemStack.Item.Name} [{p_slot.ItemStack.Item.ID} has been blocked!");
                return false;
            }

            p_slot.ItemStack.State = p_slot.ItemStack.PreviousState;

            SetEquippableModifiers(p_slot.EqItem.StatModifiers, false);
            SetItemUpgrades(p_slot.ItemStack.Item, false);

            OnBeforeUnequipped?.Invoke(p_slot);
            Item item = p_slot.ItemStack?.Item;
            OnUnEquip(p_slot, p_postAudio);
            p_slot.SetItem(null, null, null);
            p_slot.GO = null;

            OnUnequipped?.Invoke(p_slot, item);
            return true;
        }

        protected virtual void OnEquip(EquipmentSlot p_slot)
        {
        }
        /// <summary>
        /// The base version destroys the spawned prefab; Unity defers the actual destruction to the
        /// end of the frame.
        /// </summary>
        protected virtual void OnUnEquip(EquipmentSlot p_slot, bool p_postAudio)
        {
            if (p_slot.GO != null)
                GameObject.Destroy(p_slot.GO);
        }

        /// <param name="p_apply"> Condition when should we apply this modifiers </param>
        private void SetEquippableModifiers(StatModifiersReference[] p_modifierRefs, bool p_apply)
        {
            // A null or empty modifier array means there is nothing to apply or revert.
            if (p_modifierRefs == null || p_modifierRefs.Length <= 0)
                return;

            for (int i = 0; i < p_modifierRefs.Length; i++)
            {
                // References to statistics the container lacks are skipped silently.
                IStatistic stat = _statsManager.GetStatistic(p_modifierRefs[i].StatID);
                if (stat != null)
                {
                    // Removal passes the same modifier entries from the item's array that were
                    // added on equip.
                    for (int j = 0; j < p_modifierRefs[i].Modifiers.Length; j++)
                    {
                        if(p_apply)
                            stat.AddModifier(p_modifierRefs[i].Modifiers[j]);
                        else
                            stat.RemoveModifier(p_modifierRefs[i].Modifiers[j]);
                    }
                }
            }
        }

        /// <summary>
        /// Non-upgradeable items have no upgrades and are skipped; each upgrade is activated or
        /// deactivated against this container.
        /// </summary>
        private void SetItemUpgrades(Item p_item, bool p_apply)
        {
            if (p_item is not IUpgradeableItem upgradeableItem)
                return;

            foreach (ItemUpgrade upgrade in upgradeableItem.UpgradesController.GetUpgrades())
            {
                if (p_apply)
                    upgrade.Activate(Container);
                else
                    upgrade.Deactivate(Container);
            }
        }

        private void SpawnPrefab(EquipmentSlot p_slot)
        {
            // We cant spawn prefab in bones which doesn't want to spawn them
            if ((_data.SlotsToSpawnPrefabs & p_slot.ItemCategory.SpawnPrefabRestriction) == 0)
                return;

            // A bone forced by the item's data for this gender and player flag takes priority over
            // the category's default bone.
            EquipmentBoneDefinitionSO spawnBoneDef = p_slot.EqItem.EquippableData.GetForcedBoneDefinition(Container.Gender, Container.IsPlayer) ?? p_slot.ItemCategory.boneDefinition;

            Transform spawnBone = GetBoneTransformByDefinition(spawnBoneDef);
            if (spawnBone == null)
            {
                Debug.LogError($"[{Container.GameObject.name}] Failed to get bone for definition {spawnBoneDef?.ElementName ?? "NULL"}");
                // Falls back to the container's root transform so the prefab still spawns, just in
                // the wrong place.
                spawnBone = Container.GameObject.transform;
            }

            GameObject prefab = p_slot.EqItem.EquippableData.GetPrefab(Container.Gender, Container.IsPlayer);
            if (prefab == null)
                return;

            // Parented to the bone, so the equip transform below is applied in the bone's local
            // space.
            var prefabInstance = GameObject.Instantiate(prefab, spawnBone);
            var equipTransform =  p_slot.EqItem.EquippableData.GetTransform(Container.Gender, Container.IsPlayer);

            prefabInstance.name = p_slot.ItemCategory.GameObjectName;

            prefabInstance.transform.localPosition = equipTransform.LocalPosition;
            prefabInstance.transform.localEulerAngles = equipTransform.LocalRotation;
            prefabInstance.transform.localScale = equipTransform.LocalScale;

            p_slot.GO = prefabInstance;
            p_slot.GO.layer = 0; // Default
            // Both bone fields start equal; CurrentBone records where the object is placed and
            // OriginalBone where it spawned.
            p_slot.OriginalBone = spawnBoneDef;
            p_slot.CurrentBone = spawnBoneDef;

            // Iterating a Transform yields only its direct children, so deeper descendants keep
            // their layers.
            foreach (Transform part in prefabInstance.transform)
                part.gameObject.layer = 0; // Default

            if(prefabInstance.TryGetComponent(out TransformDispatcher dispatcher))
                dispatcher.Dispatch(spawnBone);

            // Only the first MeshRenderer found in the hierarchy has its materials adjusted.
            Renderer renderer = p_slot.GO.GetComponentInChildren<MeshRenderer>();

            if (renderer != null)
            { 
                foreach (Material mat in renderer.materials)
                {
                    mat.SetFloat("_SupportDecals", 0);
                }
            }
        }

        private EquipmentSlot GetSlot(ItemStack p_itemStack)
        {
            Item item = p_itemStack?.Item;
            if (item != null)
                return GetSlotForItem(item);

            return null;
        }

        /// <summary>
        /// Returns null and logs an error when the item is null, not equippable, has no category,
        /// or its category's slot is not among this manager's slots.
        /// </summary>
        public EquipmentSlot GetSlotForItem(Item p_item)
        {
            if (p_item == null || p_item is not IEquippableItem eqItem)
            {
                Debug.LogError($"[{Container.GameObject.name}] Tried to unequip item (\"{p_item?.Name ?? "NULL"}\") that is not Equippable!!");
                return null;
            }

            EquippableItemCategorySO itemCategory = _categoriesDatabase.GetCategoryByItem(p_item);
            if (itemCategory == null)
            {
                Debug.LogError($"[{Container.GameObject.name}] Failed to find matching equippable category for item \"{p_item.Name} [{p_item.ID.ToHex()}]\"");
                return null;
            }

            EquipmentSlot slot = GetSlotByCategory(itemCategory);
            if (slot == null)
            {
                Debug.LogError($"[{Container.GameObject.name}] Failed to find slot for category \"{itemCategory.ElementName}\"");
                return null;
            }

            return slot;
        }

        public EquipmentSlot GetSlotByDefinition(EquipmentSlotDefinitionSO p_definition)
        {
            return _slots.FirstOrDefault(slot => slot.Definition == p_definition);
        }

        private EquipmentSlot GetSlotByCategory(EquippableItemCategorySO p_category)
        {
            return _slots.FirstOrDefault(slot => slot.Definition == p_category.SlotDefinition);
        }

        protected Transform GetBoneTransformByDefinition(EquipmentBoneDefinitionSO p_definition)
        {
            // Matches a bone from the data's bone map by definition reference.
            return _data.BonesMap.Bones.FirstOrDefault(bone => bone.BoneDefinitionSo == p_definition).BoneTransform;
        }

        public EquipmentBone GetBone(EquipmentBoneDefinitionSO p_boneDefinition)
        {
            return _data.BonesMap.Bones.FirstOrDefault(bone => bone.BoneDefinitionSo == p_boneDefinition);
        }

        /// <summary>
        /// Called by the inventory on stack removal; the unequip ignores vetoes, because the item
        /// is leaving the inventory regardless.
        /// </summary>
        protected virtual void ItemStackRemovedHandler(ItemStack p_itemStack)
        {
            EquipmentSlot slot = _slots.FirstOrDefault(slot => slot.ItemStack == p_itemStack);
            if (slot != null)
                UnEquip(p_itemStack, true, true);
        }

        #region Save / Load
        /// <summary>
        /// Clears runtime registers left over from a previous save first, so stale slot entries are
        /// not kept. Index 0 holds slot register IDs and index 1 holds shortcut register IDs,
        /// matching the order Load reads.
        /// </summary>
        public void Save(ISaveRegisterController p_register)
        {
            p_register.RemoveAllRuntimeElements();
            p_register.SetValue(0, SaveSlots(p_register));
            p_register.SetValue(1, SaveShortcuts(p_register));
        }

        private Guid[] SaveSlots(ISaveRegisterController p_register)
        {
            List<Guid> uidList = new List<Guid>();

            foreach (EquipmentSlot slot in _slots)
            {
                if(slot.HasItem)
                {
                    // Creates one runtime register per filled slot; empty slots write nothing.
                    Guid runtimeUID = p_register.CreateRuntimeRegister(_sceneManager.Config.EqStackSaveRegister);
                    uidList.Add(runtimeUID);

                    // The callback runs when the register is written and reads the slot at that
                    // time, capturing the slot rather than its current stack.
                    p_register.SubscribeRuntimeRegisterSaveCallback(runtimeUID, (p_entry) =>
                    {
                        p_entry.SetValue(0, slot.ItemStack.Item.ID);
                        p_entry.SetValue(1, slot.ItemStack.Item.GUID);
                    });
                }
            }

            return uidList.ToArray();
        }

        protected virtual Guid[] SaveShortcuts(ISaveRegisterController p_register)
        {
            return Array.Empty<Guid>();
        }

        /// <summary>
        /// Only subscribes callbacks here; the slots are equipped later, when the save system
        /// delivers each runtime register.
        /// </summary>
        public void Load(ILoadRegisterController p_register)
        {
            Guid[] slotsUIDs = p_register.GetValue<Guid[]>(0);
            foreach (Guid uid in slotsUIDs)
            {
                p_register.SubscribeRuntimeRegisterLoadCallback(uid, (p_loadEntry) =>
                {
                    LoadEqSlot(p_loadEntry);
                });
            }

            Guid[] shortcutUIDs = p_register.GetValue<Guid[]>(1);
            foreach (Guid shortcutUID in shortcutUIDs)
            {
                p_register.SubscribeRuntimeRegisterLoadCallback(shortcutUID, (p_loadEntry) =>
                {
                    LoadShortcut(p_loadEntry);
                });
            }
        }

        private void LoadEqSlot(ILoadRegisterController p_register)
        {
            UlongID itemID = p_register.GetValue<UlongID>(0);
            Guid itemGUID = p_register.GetValue<Guid>(1);

            // Looks the stack up by item ID, then by the GUID's string form. The inventory must
            // already hold the saved stacks by the time these callbacks run.
            ItemStack itemStack = Inventory.ItemStacksLookup[itemID][itemGUID.ToString()];

            EquipSlotOnLoad(itemStack);
        }

        /// <summary>
        /// The base version goes through the normal Equip path, including the OnCanEquip veto and
        /// slot replacement.
        /// </summary>
        protected virtual void EquipSlotOnLoad(ItemStack p_stack)
        {
            Equip(p_stack);
        }

        protected virtual void LoadShortcut(ILoadRegisterController p_register)
        { 
        }

        #endregion
    }
}
