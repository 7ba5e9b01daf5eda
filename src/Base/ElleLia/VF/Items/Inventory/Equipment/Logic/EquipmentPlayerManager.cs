/*
 * Adds player-only behaviour on top of the generic object equipment manager. It handles animated
 * equip and unequip through select and deselect animations and a stack of animation sets, shows or
 * hides tools in hand, and binds eight input shortcuts to equip or assign items. It also reparents
 * tools to other bones during custom animations and saves and loads shortcut assignments. Animated
 * paths call the base Equip and UnEquip, whose OnEquip and OnUnEquip overrides here publish
 * shortcut events and pop animation sets. A slot unequipped with animation is recorded in
 * _slotOnAnimation until its deselect animation ends, and then its object is destroyed.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Animator.Logic;
using ElleLia.Core.Input.Logic;
using ElleLia.Core.Save.Data;
using ElleLia.Core.Save.Logic;
using ElleLia.Foundation;
using ElleLia.Helpers;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using ElleLia.VF.Save.Logic;
using ModestTree;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Zenject;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    public class EquipmentPlayerManager : EquipmentObjectManager, IEquipmentPlayerManager
    {
        /// <summary>
        /// Slot copies whose items were unequipped with animation but whose objects still exist.
        /// OnUnEquip skips base cleanup for any stack listed here. CompleteAnimatedUnEquip removes
        /// the entry and destroys the object.
        /// </summary>
        private List<EquipmentSlot> _slotOnAnimation = new List<EquipmentSlot>();
        /// <summary>
        /// Stack of animation sets entered by EquipWithAnimation. The last entry is the active set.
        /// Duplicates are allowed, and RemoveAnimationSet removes the most recent match and then
        /// re-enters whatever is on top.
        /// </summary>
        private List<AnimationSetSO> _setAnimationSets = new List<AnimationSetSO>();

        //manager
        private IInputSceneManager _inputManager;
        private IAnimatorObjectManager _animatorObjectManager;

        //runtime data 
        private EquipmentShortcut[] _shortcuts;

        /// <summary>
        /// In USE mode a shortcut press equips or unequips. SetShortcutMode can switch to ASSIGN,
        /// where the same press assigns an item instead.
        /// </summary>
        private EquipmentShortcutMode _currentShortcutsMode = EquipmentShortcutMode.USE;
        private bool _areShortcutsEnabled = false;
        /// <summary>
        /// ToggleToolsInHands writes this before any deselect animation finishes. The animation's
        /// end callback reads it, so a show request made mid-animation keeps the objects active.
        /// </summary>
        private bool    _areToolVisible = true;

        //PROP
        public EquipmentShortcut[] Shortcuts { get => _shortcuts; }
        public EquipmentShortcutMode CurrentShortcutsMode { get => _currentShortcutsMode; }
        public bool AreShortcutsEnabled { get => _areShortcutsEnabled; }
        public bool AreToolInHandsVisible => _areToolVisible;
        //EVENT
        public event Action<bool> OnToggledItemsInHands;
        /// <summary>
        /// Consulted only when showing tools. If InvokeAllMembers returns false, the show request
        /// is dropped before any state changes. Hiding is never vetoed.
        /// </summary>
        public event BoolDelegate OnCanShowToolsInHand;
        /// <summary>
        /// Raised with the recorded slot copy's stack when an animated unequip completes, just
        /// before its object is destroyed.
        /// </summary>
        public event Action<ItemStack> OnDeselectAnimEnd;
        //ACTION
        public event Func<ItemStack> OnGetItemToAssignToShortcut;


        public EquipmentSlotDefinitionSO HandSlotDefinition { get => _data.MainHandSlot; }
        public EquipmentSlotDefinitionSO QuiverSlotDefinition { get => _data.QuiverHandSlot; }


        /// <summary>
        /// Builds one shortcut per input in the shortcut layout. The array order here is the index
        /// that SaveShortcut writes and LoadShortcut reads back.
        /// </summary>
        internal EquipmentPlayerManager(IObjectContainer p_container, EquipmentObjectData p_data) : base(p_container, p_data)
        {
            _inputManager = _container.Scene.GetElement<IInputSceneManager>(true);
            _shortcuts = new EquipmentShortcut[]
            {
                CreateShortcut(_inputManager.EquipmentShortcutsInputLayout.EquipmentShortcut1),
                CreateShortcut(_inputManager.EquipmentShortcutsInputLayout.EquipmentShortcut2),
                CreateShortcut(_inputManager.EquipmentShortcutsInputLayout.EquipmentShortcut3),
                CreateShortcut(_inputManager.EquipmentShortcutsInputLayout.EquipmentShortcut4),
                CreateShortcut(_inputManager.EquipmentShortcutsInputLayout.EquipmentShortcut5),
                CreateShortcut(_inputManager.EquipmentShortcutsInputLayout.EquipmentShortcut6),
                CreateShortcut(_inputManager.EquipmentShortcutsInputLayout.EquipmentShortcut7),
                CreateShortcut(_inputManager.EquipmentShortcutsInputLayout.EquipmentShortcut8),
            };
        }

        /// <summary>
        /// The animator manager is first resolved here, so every animated method and
        /// ResetToolToOriginalBone need OnInitialize to have run. The subscription lets
        /// AnimationTaskHandler move tools between bones while category animations play.
        /// </summary>
        protected override void OnInitialize()
        {
            _animatorObjectManager = _container.GetElement<IAnimatorObjectManager>(true);
            _animatorObjectManager.OnAnimationTask += AnimationTaskHandler;
        }

        protected override void OnDispose()
        {
            _animatorObjectManager.OnAnimationTask -= AnimationTaskHandler;
        }

        #region Animators
        //animator event trigger from animators..
        public void ResetToBoneHandSlot()
        {
            ResetToolToOriginalBone(_mainHandSlot);
        }

        public void ResetToBoneSecondHandSlot()
        {
            ResetToolToOriginalBone(_secondHandSlot);
        }

        /// <summary>
        /// Returns a slot's tool to its original bone and reapplies the equippable's local
        /// transform for the container's gender and player flag. A slot without an object is
        /// ignored. AnimationTaskHandler calls this when a custom animation ends, and animator
        /// events call it through the two public wrappers above.
        /// </summary>
        private void ResetToolToOriginalBone(EquipmentSlot p_slot)
        {
            if (p_slot.GO == null)
                return;

            var targetBone = GetBoneTransformByDefinition(p_slot.OriginalBone);
            p_slot.CurrentBone = p_slot.OriginalBone;
            // SetParent keeps the world pose, so the local position, rotation and scale are
            // overwritten below.
            p_slot.GO.transform.SetParent(targetBone, true);

            // Rebind followed by Update(0) makes the animator pick up the changed hierarchy at
            // once, before the local transform is applied.
            _animatorObjectManager.Animator.Rebind();
            _animatorObjectManager.Animator.Update(0f);

            var equipTransform = p_slot.EqItem.EquippableData.GetTransform(_container.Gender, _container.IsPlayer);
            p_slot.GO.transform.localPosition = equipTransform.LocalPosition;
            p_slot.GO.transform.localEulerAngles = equipTransform.LocalRotation;
            p_slot.GO.transform.localScale = equipTransform.LocalScale;
        }

        #endregion

        #region Change Item Mode
        //Show/Hide item in hand. Item stack depends of _activeSlot
        public void ToggleToolsInHands(bool p_show, bool p_withAnimation)
        {
            if (p_show && OnCanShowToolsInHand != null)
            {
                if (!OnCanShowToolsInHand.InvokeAllMembers())
                    return;
            }
            // The flag is set before any animation starts so that the deselect end callback sees
            // later requests.
            _areToolVisible = p_show;
            var mainSlot = GetSlotByDefinition(_data.MainHandSlot);
            var sideSlot = GetSlotByDefinition(_data.SecondHandSlot);
            var quiverSlot = GetSlotByDefinition(_data.QuiverHandSlot);
            // Without animation, the main item's set is entered or exited immediately. All three
            // hand objects are toggled together and the event is raised synchronously.
            if (!p_withAnimation)
            {
                if (mainSlot.HasItem)
                {
                    if (p_show)
                    {
                        _animatorObjectManager.EnterSet(mainSlot.ItemStack.Item.ItemCategory.ItemAnimationSet);
                    }
                    else
                    {
                        _animatorObjectManager.ExitSet(mainSlot.ItemStack.Item.ItemCategory.ItemAnimationSet);
                    }
                }
                mainSlot.GO?.SetActive(p_show);
                sideSlot.GO?.SetActive(p_show);
                quiverSlot.GO?.SetActive(p_show);
                OnToggledItemsInHands?.Invoke(p_show);
                return;
            }
            if (p_show)
            {
                if (mainSlot.ItemStack != null)
                {
                    // The main object is activated before the select animation plays, so the
                    // animation runs on a visible tool.
                    mainSlot.GO.SetActive(true);
                    _animatorObjectManager.EnterSet(mainSlot.ItemStack.Item.ItemCategory.ItemAnimationSet);
                    _animatorObjectManager.Play(_sceneManager.Config.SelectAnimDefinition);
                }
                sideSlot.GO?.SetActive(true);
                quiverSlot.GO?.SetActive(true);
                OnToggledItemsInHands?.Invoke(true);
            }
            else
            {
                if (mainSlot.ItemStack != null)
                {
                    // Objects are hidden only when the deselect animation ends, and only if no
                    // show has happened since. The set itself is exited right after the animation
                    // starts, not when it ends.
                    _animatorObjectManager.Play(_sceneManager.Config.DeselectAnimDefinition).Ended(() =>
                    {
                        if (!_areToolVisible)
                        {
                            mainSlot.GO.SetActive(false);
                            sideSlot.GO?.SetActive(false);
                            quiverSlot.GO?.SetActive(false);
                            OnToggledItemsInHands?.Invoke(false);
                        }
                    });
                    _animatorObjectManager.ExitSet(mainSlot.ItemStack.Item.ItemCategory.ItemAnimationSet);
                }
                else
                {
                    // With an empty main hand there is nothing to animate, so the side and quiver
                    // objects are hidden at once.
                    sideSlot.GO?.SetActive(false);
                    quiverSlot.GO?.SetActive(false);
                    OnToggledItemsInHands?.Invoke(false);
                }
            }
        }

        /// <summary>
        /// Returns false without touching animation when the base Equip fails. With p_overrideSet,
        /// the category's set is pushed and entered, and the configured select animation plays if
        /// the category allows it. Otherwise nothing is pushed, and the select animation is looked
        /// up directly in the category's set or its fallback data.
        /// </summary>
        public bool EquipWithAnimation(ItemStack p_itemStack, bool p_overrideSet = true)
        {
            if (!Equip(p_itemStack))
                return false;

            // ToArray is needed because CompleteAnimatedUnEquip removes entries from the list
            // while this loop runs. Completing pending unequips first destroys their objects
            // before the new tool plays.
            foreach (var slot in _slotOnAnimation.ToArray())
            {
                CompleteAnimatedUnEquip(slot);
            }
            var mainSlot = Slots.First(slot => slot.ItemStack == p_itemStack);
            if (p_overrideSet)
            {
                if (p_itemStack.Item.ItemCategory.ItemAnimationSet != null)
                {
                    _setAnimationSets.Add(p_itemStack.Item.ItemCategory.ItemAnimationSet);
                    _animatorObjectManager.EnterSet(_setAnimationSets[_setAnimationSets.Count - 1]);
                }

                if (CanPlayAnimation(p_itemStack.Item, true))
                {
                    // Rebinding when the animation starts makes the animator bind to the current
                    // hierarchy, which now includes the equipped tool.
                    _animatorObjectManager.Play(_sceneManager.Config.SelectAnimDefinition).Started(() =>
                    {
                        _animatorObjectManager.Animator.Rebind();
                    });
                }
            }
            else
            {
                var setAnimation = p_itemStack.Item.ItemCategory.ItemAnimationSet;
                var animData = setAnimation.GetFirstAnimation(_sceneManager.Config.SelectAnimDefinition);
                if (animData == null)
                {
                    animData = setAnimation.FallbackData?.GetFirstAnimation(_sceneManager.Config.SelectAnimDefinition);
                }
                // Nothing plays when neither the set nor its fallback has a select animation, or
                // when the category forbids it.
                if (animData != null && CanPlayAnimation(p_itemStack.Item, true))
                {
                    _animatorObjectManager.Play(animData).Started(() =>
                    {
                        _animatorObjectManager.Animator.Rebind();
                    });
                }
            }

            return true;
        }

        public bool UnEquipWithAnimation(ItemStack p_itemStack)
        {
            return UnEquipWithAnimation(p_itemStack.Item);
        }
                
        /// <summary>
        /// Records the slot's Copy before calling UnEquip. OnUnEquip then finds that stack in
        /// _slotOnAnimation and skips base cleanup, leaving the object in place for the deselect
        /// animation. If UnEquip fails, the copy is dropped and false is returned. The copy is
        /// completed when the deselect animation ends, or immediately when the category disallows
        /// that animation.
        /// </summary>
        public bool UnEquipWithAnimation(Item p_item, bool p_ignoreDelegate = false)
        {
            var slot = GetSlotForItem(p_item).Copy();
            _slotOnAnimation.Add(slot);
            if(!UnEquip(p_item, true, p_ignoreDelegate))
            {
                _slotOnAnimation.Remove(slot);
                return false;
            }
            
            if (CanPlayAnimation(p_item, false))
            {
                _animatorObjectManager.Play(_sceneManager.Config.DeselectAnimDefinition).Ended(() =>
                   {
                       CompleteAnimatedUnEquip(slot);
                   });
            }
            else
            {
                CompleteAnimatedUnEquip(slot);
            }
            // The animation set is popped right away, using the recorded copy, not when the
            // animation ends.
            RemoveAnimationSet(slot);
            return true;
        }

        /// <summary>
        /// The Contains guard makes completion run at most once. EquipWithAnimation may complete a
        /// slot early, and the later Ended callback then finds it gone and does nothing.
        /// </summary>
        private void CompleteAnimatedUnEquip(EquipmentSlot p_slot)
        {
            if (!_slotOnAnimation.Contains(p_slot))
                return;
            OnDeselectAnimEnd?.Invoke(p_slot.ItemStack);
            _slotOnAnimation.Remove(p_slot);
            GameObject.Destroy(p_slot.GO);
        }
        #endregion

        #region Shortcuts
        public void ToggleShortcuts(bool p_enable)
        {
            // The flag only mirrors the last call; the input layout is what actually gates the key
            // presses.
            _areShortcutsEnabled = p_enable;
            if (p_enable)
            {
                _inputManager.EnableLayout(InputLayout.EQUIPMENT_SHORTCUT);
            }
            else
            {
                _inputManager.DisableLayout(InputLayout.EQUIPMENT_SHORTCUT);
            }
        }

        public void SetShortcutMode(EquipmentShortcutMode p_mode)
        {
            _currentShortcutsMode = p_mode;
        }
        #endregion

        #region HANDLER
        /// <summary>
        /// Both handlers are attached to the same input, use first. Each returns early unless the
        /// current mode matches, so one press either uses or assigns.
        /// </summary>
        private EquipmentShortcut CreateShortcut(InputController p_inputController)
        {
            var shortcut = new EquipmentShortcut(p_inputController);
            p_inputController.OnPerformed += () =>
            {
                UseShortcut(shortcut);
            };
            p_inputController.OnPerformed += () =>
            {
                AssignShortcut(shortcut);
            };
            return shortcut;
        }

        private void UseShortcut(EquipmentShortcut p_shortcut)
        {
            if (_currentShortcutsMode != EquipmentShortcutMode.USE)
                return;
            if (p_shortcut.ItemStack == null)
                return;

            // A shortcut acts as a toggle. An equipped stack is unequipped with animation;
            // otherwise the stack is equipped with a set override.
            if (IsEquipped(p_shortcut.ItemStack))
                UnEquipWithAnimation(p_shortcut.ItemStack);
            else
                EquipWithAnimation(p_shortcut.ItemStack, true);
        }

        /// <summary>
        /// A null item clears the shortcut. If the cleared item was the one in hand, unequipped is
        /// published first. A non-null item is assigned only when its category allows shortcuts,
        /// and equipped is then published if it is already in hand. A rejected item leaves the
        /// shortcut unchanged.
        /// </summary>
        public void AssignShortcut(EquipmentShortcut p_shortcut)
        {
            if (_currentShortcutsMode != EquipmentShortcutMode.ASSIGN)
                return;

            var itemToAssign = OnGetItemToAssignToShortcut?.Invoke();
            if (itemToAssign == null)
            {
                if (p_shortcut.ItemStack != null)
                {
                    if (this.GetItemInHand<Item>() == p_shortcut.ItemStack.Item)
                        p_shortcut.PublishUnEquipped();
                }
                p_shortcut.ItemStack = null;
                p_shortcut.PublishItemStackAssigned();
                return;
            }

            if (CanAssignToShortcut(itemToAssign))
            {
                p_shortcut.ItemStack = itemToAssign;
                p_shortcut.PublishItemStackAssigned();
                if (this.GetItemInHand<Item>() == itemToAssign.Item)
                    p_shortcut.PublishEquipped();
            }
        }

        /// <summary>
        /// Determine if item is valid to use in shortcut
        /// </summary>
        /// <param name="p_stack">ItemStack to validate</param>
        private bool CanAssignToShortcut(ItemStack p_stack)
        {
            if (p_stack == null || p_stack.Item == null)
                return false;
            // An item with no registered category cannot be assigned.
            var category = _categoriesDatabase.GetCategoryByItem(p_stack.Item);
            if (category == null)
                return false;
            return category.CanBeShortcuted;
        }

        /// <summary>
        /// Turns off shadow casting and disables every collider on the tool hierarchy. Then every
        /// shortcut holding this stack publishes equipped, and the equippable's equip event is
        /// posted on the container's object.
        /// </summary>
        protected override void OnEquip(EquipmentSlot p_slot)
        {
            if (p_slot.GO != null)
            {
                foreach (var renderer in p_slot.GO.GetComponentsInChildren<Renderer>())
                {
                    renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                }
                foreach (var collider in p_slot.GO.GetComponentsInChildren<Collider>())
                {
                    collider.enabled = false;
                }
            }
            foreach (var shortcut in _shortcuts.Where((EquipmentShortcut shortcut) => shortcut.ItemStack == p_slot.ItemStack))
                shortcut.PublishEquipped();

            p_slot.EqItem.EquippableData.EquipEvent?.Post(_container.GameObject);
        }

        protected override void OnUnEquip(EquipmentSlot p_slot, bool p_postAudio)
        {
            // Shortcuts publish unequipped on every unequip. Set removal and base cleanup are
            // skipped for stacks pending an animated unequip, because UnEquipWithAnimation pops
            // the set itself and CompleteAnimatedUnEquip destroys the object later.
            foreach (var shortcut in _shortcuts.Where((EquipmentShortcut shortcut) => shortcut.ItemStack == p_slot.ItemStack))
                shortcut.PublishUnEquipped();
            if (!_slotOnAnimation.Any(x => x.ItemStack == p_slot.ItemStack))
            {
                RemoveAnimationSet(p_slot);
                base.OnUnEquip(p_slot, p_postAudio);
            }

            if (p_postAudio)
            {
                p_slot.EqItem.EquippableData.UnEquipEvent?.Post(_container.GameObject);
            }
        }

        /// <summary>
        /// Items whose category has no set are ignored. Example: with the stack [A, B, A], removing
        /// A leaves [A, B] and B is entered. Removing B then leaves [A] and A is entered. If the
        /// set is not in the list, nothing is removed but the top is still re-entered. The animator
        /// exits the item's set only when the list is empty.
        /// </summary>
        private void RemoveAnimationSet(EquipmentSlot p_slot)
        {
            if (p_slot.ItemStack.Item.ItemCategory.ItemAnimationSet == null)
            {
                return;
            }
            var animationSetIndex = _setAnimationSets.LastIndexOf(p_slot.ItemStack.Item.ItemCategory.ItemAnimationSet);
            if (animationSetIndex != -1)
            {
                _setAnimationSets.RemoveAt(animationSetIndex);
            }
            if (_setAnimationSets.Count > 0)
            {
                _animatorObjectManager.EnterSet(_setAnimationSets[_setAnimationSets.Count - 1]);
            }
            else
            {
                _animatorObjectManager.ExitSet(p_slot.ItemStack.Item.ItemCategory.ItemAnimationSet);
            }
        }

        /// <summary>
        /// When a stack leaves the inventory, a main-hand slot holding it is unequipped with
        /// animation without the delegate, and other slots are unequipped directly. Then every
        /// shortcut referencing the stack is cleared and republishes its assignment.
        /// </summary>
        protected override void ItemStackRemovedHandler(ItemStack p_itemStack)
        {
            foreach (var slot in Slots.Where((EquipmentSlot slot) => slot.ItemStack == p_itemStack))
            {
                if (slot == _mainHandSlot)
                    UnEquipWithAnimation(p_itemStack.Item, true);
                else
                    UnEquip(p_itemStack, true, true);
            }


            foreach (var shortcut in _shortcuts)
            {
                if (shortcut.ItemStack == p_itemStack)
                {
                    shortcut.ItemStack = null;
                    shortcut.PublishItemStackAssigned();
                }
            }
        }

        /// <summary>
        /// Reads the category's select or deselect permission for the item.
        /// </summary>
        private bool CanPlayAnimation(Item p_item, bool p_select)
        {
            if (!p_select)
            {
                return _categoriesDatabase.GetCategoryByItem(p_item).CanPlayDeselectAnimation;
            }
            else
            {
                return _categoriesDatabase.GetCategoryByItem(p_item).CanPlaySelectAnimation;
            }
        }
        #endregion

        /// <summary>
        /// For each slot whose category has custom animation data for the reported clip, the tool
        /// may be reparented to the listed bone and its object renamed. When the task ends, the
        /// tool returns to its original bone, unless the slot was emptied in the meantime. Slots
        /// without a category, or without custom data, are skipped.
        /// </summary>
        private void AnimationTaskHandler(AnimationClip p_animationClip, AnimationTask p_animationTask)
        {
            foreach (var slot in Slots)
            {
                if (slot.ItemCategory == null)
                    continue;
                if (slot.ItemCategory.CustomAnimationsData == null)
                    continue;
                var customAnimData = slot.ItemCategory.CustomAnimationsData.FirstOrDefault((x) => x.Animation.Animation == p_animationClip);

                if (customAnimData == null)
                    continue;
                if (customAnimData.Bone != null)
                {
                    slot.CurrentBone = customAnimData.Bone;
                    var targetBone = GetBoneTransformByDefinition(customAnimData.Bone);
                    slot.GO.transform.SetParent(targetBone, true);
                }
                
                if (!string.IsNullOrEmpty(customAnimData.GameObjectName))
                {
                    slot.GO.name = customAnimData.GameObjectName;
                }

                p_animationTask.Ended(() => 
                {
                    if (slot.ItemStack == null)
                        return;
                    ResetToolToOriginalBone(slot);
                });
            }
        }

        #region SAVE
        /// <summary>
        /// Creates one runtime register per shortcut. Each register's callback writes that shortcut
        /// through SaveShortcut, so values are captured when saving happens, not here.
        /// </summary>
        protected override Guid[] SaveShortcuts(ISaveRegisterController p_register)
        {
            List<Guid> registers = new List<Guid>();
            foreach (var shortcut in _shortcuts)
            {
                var shortcutID = p_register.CreateRuntimeRegister(EquipmentSlot.SAVE_REGISTER_ID);
                registers.Add(shortcutID);
                p_register.SubscribeRuntimeRegisterSaveCallback(shortcutID, (x) => SaveShortcut(x, shortcut));
            }
            return registers.ToArray();
        }

        private void SaveShortcut(ISaveRegisterController p_register, EquipmentShortcut p_shortcut)
        {
            // Key 0 holds the shortcut's index and key 1 says whether it holds a stack. When it
            // does, keys 2 and 3 hold the item's ID and GUID, which LoadShortcut uses to find the
            // stack.
            p_register.SetValue(0u, _shortcuts.IndexOf(p_shortcut));

            if (p_shortcut.ItemStack == null)
            {
                p_register.SetValue(1u, false);
            }
            else
            {
                p_register.SetValue(1u, true);
                p_register.SetValue(2u, p_shortcut.ItemStack.Item.ID);
                p_register.SetValue(3u, p_shortcut.ItemStack.Item.GUID);
            }
        }

        protected override void LoadShortcut(ILoadRegisterController p_register)
        {
            var shortcutIndex = p_register.GetValue<int>(0u);
            // An out-of-range index is logged and skipped. A shortcut saved as empty is left
            // untouched.
            if(shortcutIndex < 0 || _shortcuts.Length <= shortcutIndex)
            {
                Debug.LogError($"Failed to load equipment shortcut at index [{shortcutIndex}]!" +
                    $" Total number of shortcuts is {_shortcuts.Length}");
                return;
            }

            var hasItem = p_register.GetValue<bool>(1u);
            if (hasItem)
            {
                var schemeID = p_register.GetValue<UlongID>(2u);
                var itemGUID = p_register.GetValue<Guid>(3u);
                // The stack is looked up by scheme ID and then by the GUID's string form in the
                // inventory lookup.
                var stack = this.Inventory.ItemStacksLookup[schemeID][itemGUID.ToString()];

                _shortcuts[shortcutIndex].ItemStack = stack;
                _shortcuts[shortcutIndex].PublishItemStackAssigned();
            }
        }

        protected override void EquipSlotOnLoad(ItemStack p_stack)
        {
            // A main-hand item is re-equipped with animation, so its animation set is pushed.
            // Other items use plain Equip.
            if(_mainHandSlot == GetSlotForItem(p_stack.Item))
            {
                EquipWithAnimation(p_stack);
            }
            else
            {
                Equip(p_stack);
            }
        }
        #endregion
    }
}
