/*
 * Drives the player and NPC equipment managers end to end on a fresh World. It covers equipping
 * and unequipping by stack or slot with their effects on stats, stack state, events and prefabs,
 * refusals and their logged errors, queries, inventory removal, save and load, animated equip,
 * hiding tools in hands, and shortcut keys. Armor totals start from a base of 10, to which Leather
 * Armor adds 5. Timed behaviour is advanced with Wait, which steps whole frames, and destroyed
 * prefabs are checked with == null so UnityEngine.Object equality treats them as gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Example;
using ElleLia.VF.Items.Data;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Logic;
using UnityEngine;
using UnityEngine.Rendering;
using Xunit;

namespace ElleLia.Tests
{
    public class EquipmentTests : WorldTests
    {
        [Fact]
        public void Install_GivesPlayerAndNpcTheirManagersWithSlotsFromData()
        {
            // The player has four slots in data order and the NPC only Hand and Body; the NPC has
            // no player manager and starts with Iron Armor on its Body.
            Assert.NotNull(_world.Scene.GetElement<IEquipmentSceneManager>().Config.SelectAnimDefinition);
            Assert.Equal(new[] { _world.Hand, _world.SecondHand, _world.Quiver, _world.Body }, Player.Slots.Select(x => x.Definition));
            Assert.Null(_world.Npc.GetElement<IEquipmentPlayerManager>());
            Assert.Equal(new[] { _world.Hand, _world.Body }, _world.NpcEquipment.Slots.Select(x => x.Definition));
            Assert.Equal("Iron Armor", _world.NpcEquipment.GetItemInSlot(_world.Body).Name);
        }

        [Fact]
        public void Equip_PutsItemInItsSlotWithModifiersAndPrefabOnBone()
        {
            EquipmentSlot equipped = null;
            Player.OnEquipped += x => equipped = x;
            ItemStack stack = Stack("Leather Armor");

            // A successful equip puts the same stack in the Body slot, raises OnEquipped with that
            // slot, marks the stack Equipped and lifts Armor from 10 to 15.
            Assert.True(Player.Equip(stack));

            Assert.Same(stack, Player.GetSlotByDefinition(_world.Body).ItemStack);
            Assert.Same(stack, equipped.ItemStack);
            Assert.Equal(ItemStackState.Equipped, stack.State);
            Assert.Equal(15, Stat(_world.Armor));
            // The spawned prefab sits under the Spine bone at local y 0.1, with shadows off and
            // its collider disabled.
            Assert.Equal("Cloth", equipped.GO.name);
            Assert.Equal("Spine", equipped.GO.transform.parent.name);
            Assert.Equal(0.1f, equipped.GO.transform.localPosition.y);
            Assert.Equal(ShadowCastingMode.Off, equipped.GO.GetComponent<Renderer>().shadowCastingMode);
            Assert.False(equipped.GO.GetComponent<Collider>().enabled);

            // Category 4 is clothes; changing its settings affects only this test's World, since
            // each test builds a new one.
            EquippableItemCategorySO clothes = _world.Categories.Elements[4];
            // Restricting prefab spawning to NPC slots still lets the player equip, but leaves the
            // Body slot without a prefab.
            clothes.SpawnPrefabRestriction = SlotType.NPC;
            Assert.True(Player.Equip(Stack("Iron Armor")));
            Assert.Null(Player.GetSlotByDefinition(_world.Body).GO);
            clothes.SpawnPrefabRestriction = SlotType.PLAYER;
            // IgnorePrefab skips the prefab for both Equip and ForceEquipToSlot.
            clothes.IgnorePrefab = true;
            Assert.True(Player.Equip(stack));
            Assert.Null(Player.GetSlotByDefinition(_world.Body).GO);
            Assert.True(Player.ForceEquipToSlot(Stack("Iron Armor"), clothes, Player.GetSlotByDefinition(_world.Body)));
            Assert.Null(Player.GetSlotByDefinition(_world.Body).GO);
        }

        [Fact]
        public void Equip_IntoOccupiedSlotEmptiesItFirst()
        {
            ItemStack leather = Stack("Leather Armor");
            Player.Equip(leather);
            GameObject leatherPrefab = Player.GetSlotByDefinition(_world.Body).GO;
            int switched = 0;
            Player.OnSwitched += () => switched++;

            // Equipping over leather switches instead of failing: OnSwitched fires once, the
            // leather stack returns to Default, its prefab is destroyed and Armor moves from 15 to
            // 18.
            Assert.True(Player.Equip(Stack("Iron Armor")));

            Assert.Equal(1, switched);
            Assert.Equal(ItemStackState.Default, leather.State);
            // Compared with == so that UnityEngine.Object equality, which reports a destroyed
            // object as null, is used.
            Assert.True(leatherPrefab == null);
            Assert.Equal(18, Stat(_world.Armor));
        }

        [Fact]
        public void Equip_RefusesWithItsError()
        {
            // Each refusal returns false and logs its reason: an item that is not equippable, a
            // wrapper with no category, an NPC without a second-hand slot for the Shield, an item
            // not held in the inventory, and an OnCanEquip veto.
            Assert.Contains("not Equippable", Log(() => Assert.False(Player.Equip(Stack("Apple")))));
            Assert.Contains("matching equippable category", Log(() => Assert.False(Player.Equip(new UniversalEquipmentItem(Stack("Apple").Item, null)))));
            Assert.Contains("Failed to find slot", Log(() => Assert.False(_world.NpcEquipment.Equip(Stack("Shield").Item))));
            Assert.Contains("Failed to find inventory stack", Log(() => Assert.False(Player.Equip(_world.LeatherArmor.CreateItem()))));
            Player.OnCanEquip += _ => false;
            Assert.Contains("has been blocked", Log(() => Assert.False(Player.Equip(Stack("Shield")))));
            // None of the refusals leaves anything in a player slot.
            Assert.All(Player.Slots, x => Assert.False(x.HasItem));
        }

        [Fact]
        public void EquipAndUnequip_ActivateAndDeactivateUpgrades()
        {
            // Equipping the Pickaxe raises Strength from 5 to 8, and unequipping drops it back to
            // 5.
            Player.Equip(Stack("Pickaxe"));
            Assert.Equal(8, Stat(_world.Strength));

            Player.UnEquip(Stack("Pickaxe"));
            Assert.Equal(5, Stat(_world.Strength));
        }

        [Fact]
        public void Equip_DispatchesTheTransformTargetToTheBone_AndUnequipDestroysIt()
        {
            Player.Equip(Stack("Bow"));
            GameObject prefab = Player.GetHandSlot().GO;
            // Besides the prefab, equipping the Bow places a BowString object under the same bone;
            // unequipping destroys both.
            Transform bowString = prefab.transform.parent.Cast<Transform>().Single(x => x.name == "BowString");

            Player.UnEquip(Stack("Bow"));

            Assert.True(prefab == null);
            Assert.True(bowString == null);
        }

        [Fact]
        public void UnEquip_BySlotDefinitionReversesEquip()
        {
            ItemStack stack = Stack("Leather Armor");
            Player.Equip(stack);
            GameObject prefab = Player.GetSlotByDefinition(_world.Body).GO;
            List<string> events = new List<string>();
            Player.OnBeforeUnequipped += x => events.Add($"before {x.ItemStack.Item.Name}");
            Player.OnUnequipped += (x, p_item) => events.Add($"after {p_item.Name} {x.HasItem}");

            // OnBeforeUnequipped sees the item still in the slot; OnUnequipped gets the removed
            // item with the slot already empty. Armor falls back to 10.
            Assert.True(Player.UnEquipSlot(_world.Body));

            Assert.Equal(new[] { "before Leather Armor", "after Leather Armor False" }, events);
            Assert.Equal(ItemStackState.Default, stack.State);
            Assert.Equal(10, Stat(_world.Armor));
            Assert.True(prefab == null);
        }

        [Fact]
        public void UnEquip_CanBeRefusedUnlessToldToIgnoreIt()
        {
            Player.Equip(Stack("Shield"));
            Player.OnCanUnEquip += _ => false;

            // An OnCanUnEquip veto makes UnEquip fail and keeps the Shield in place; the slot
            // overload with both flags true empties it anyway, and a call on the now empty slot
            // returns false.
            Assert.False(Player.UnEquip(Stack("Shield")));
            Assert.True(Player.GetSecondHandSlot().HasItem);
            Assert.True(Player.UnEquip(Player.GetSecondHandSlot(), true, true));
            Assert.False(Player.GetSecondHandSlot().HasItem);
            Assert.False(Player.UnEquip(Player.GetSecondHandSlot()));
        }

        [Fact]
        public void Ask_AnswersWhatIsEquippedWhere()
        {
            Player.Equip(Stack("Axe"));
            Player.Equip(Stack("Shield"));
            Player.Equip(Stack("Arrows"));

            Assert.Same(Stack("Axe").Item, Player.GetItemInHand());
            Assert.Same(Stack("Shield").Item, Player.GetItemInSecondHand());
            Assert.NotNull(Player.GetItemInQuiver<UniversalEquipmentItem>());
            // Null because the Axe in hand is not a ClothItem.
            Assert.Null(Player.GetItemInHand<ClothItem>());
            // Body is empty here, yet GetSlotForItem and CanEquipToSlot still answer from the
            // item's category: Leather Armor fits Body, not Hand.
            Assert.Null(Player.GetItemInSlot(_world.Body));
            Assert.Same(_world.Body, Player.GetSlotForItem(Stack("Leather Armor").Item).Definition);
            Assert.True(Player.CanEquipToSlot(Stack("Leather Armor"), _world.Body));
            Assert.False(Player.CanEquipToSlot(Stack("Leather Armor"), _world.Hand));
            Assert.True(Player.IsEquipped(Stack("Axe")));
            Assert.False(Player.IsEquipped(Stack("Bow")));
            // Category 0's bone definition resolves to the RightHand transform.
            Assert.Equal("RightHand", Player.GetBone(_world.Categories.Elements[0].boneDefinition).BoneTransform.name);
        }

        [Fact]
        public void TakingAStackOut_UnequipsItAndClearsItsShortcut()
        {
            ItemStack axe = Stack("Axe");
            // The Axe is equipped with animation and assigned to shortcut 0, so removing it from
            // the inventory must clear the shortcut and, after the deselect clip, raise
            // OnDeselectAnimEnd.
            Player.Shortcuts[0].ItemStack = axe;
            Player.EquipWithAnimation(axe);
            Player.Equip(Stack("Leather Armor"));
            ItemStack deselected = null;
            Player.OnDeselectAnimEnd += x => deselected = x;

            _world.Inventory.RemoveStack(axe);
            _world.Inventory.RemoveStack(Stack("Leather Armor"));
            // Removing the NPC's armor stack from the NPC inventory empties the NPC's Body slot
            // the same way.
            _world.Npc.GetElement<InventoryObjectManager>().RemoveStack(_world.NpcEquipment.GetSlotByDefinition(_world.Body).ItemStack);
            // 0.6 s is 18 frames at 30 fps, long enough for the deselect clip to finish.
            Wait(0.6f);

            Assert.All(Player.Slots, x => Assert.False(x.HasItem));
            Assert.False(_world.NpcEquipment.GetSlotByDefinition(_world.Body).HasItem);
            Assert.Null(Player.Shortcuts[0].ItemStack);
            Assert.Same(axe, deselected);
            Assert.False(_world.Inventory.HasItem(axe.Item));
        }

        [Fact]
        public void SaveAndLoad_RestoreEquippedSlotsAndShortcuts()
        {
            Player.Equip(Stack("Leather Armor"));
            Player.Equip(Stack("Axe"));
            Player.Shortcuts[1].ItemStack = Stack("Bow");
            _world.Saves.Save();
            // Every change made after Save (unequipping leather, equipping the Pickaxe, clearing
            // shortcut 1) is undone by Load, down to Armor 15.
            Player.UnEquip(Stack("Leather Armor"));
            Player.Equip(Stack("Pickaxe"));
            Player.Shortcuts[1].ItemStack = null;

            _world.Saves.Load();

            Assert.Same(Stack("Leather Armor"), Player.GetSlotByDefinition(_world.Body).ItemStack);
            Assert.Same(Stack("Axe"), Player.GetHandSlot().ItemStack);
            Assert.Same(Stack("Bow"), Player.Shortcuts[1].ItemStack);
            Assert.Equal(15, Stat(_world.Armor));
        }

        [Fact]
        public void AnimatedEquipAndUnequip_PlaySelectAndDeselect_PrefabGoesAtTheEnd()
        {
            List<string> clips = new List<string>();
            _world.Animator.OnAnimationTask += (p_clip, _) => clips.Add(p_clip.name);
            ItemStack deselected = null;
            Player.OnDeselectAnimEnd += x => deselected = x;

            Player.EquipWithAnimation(Stack("Axe"));
            GameObject prefab = Player.GetHandSlot().GO;
            // UnEquipWithAnimation empties the slot at once, but the prefab lives until the
            // deselect clip ends within 0.6 s, when OnDeselectAnimEnd reports the Axe; the
            // Animator saw exactly one select and one deselect clip.
            Player.UnEquipWithAnimation(Stack("Axe"));

            Assert.False(Player.GetHandSlot().HasItem);
            Assert.True(prefab != null);
            Wait(0.6f);
            Assert.True(prefab == null);
            Assert.Same(Stack("Axe"), deselected);
            Assert.Equal(new[] { "Tool_Select", "Tool_Deselect" }, clips);
        }

        [Fact]
        public void ToolsInHands_HideAndShow_WithOrWithoutAnimation_AndCanBeRefused()
        {
            Player.Equip(Stack("Axe"));
            Player.Equip(Stack("Shield"));
            List<bool> toggles = new List<bool>();
            Player.OnToggledItemsInHands += toggles.Add;
            bool allowed = false;
            Player.OnCanShowToolsInHand += () => allowed;

            // The first argument shows or hides and the second animates; hiding without animation
            // deactivates both hand prefabs at once.
            Player.ToggleToolsInHands(false, false);
            Assert.False(Player.GetHandSlot().GO.activeSelf || Player.GetSecondHandSlot().GO.activeSelf);
            // While OnCanShowToolsInHand answers false, the show request is refused and raises no
            // toggle event.
            Player.ToggleToolsInHands(true, false);
            Assert.False(Player.AreToolInHandsVisible);
            allowed = true;
            Player.ToggleToolsInHands(true, true);
            Assert.True(Player.GetHandSlot().GO.activeSelf && Player.GetSecondHandSlot().GO.activeSelf);
            // An animated hide keeps the hand prefab active until its clip has played, within 0.6
            // s.
            Player.ToggleToolsInHands(false, true);
            Assert.True(Player.GetHandSlot().GO.activeSelf);
            Wait(0.6f);
            Assert.False(Player.GetHandSlot().GO.activeSelf);
            // The events so far are the plain hide, the allowed show and the animated hide.
            Assert.Equal(new[] { false, true, false }, toggles);

            // With only the Shield left, show and hide still act on the second hand and add true
            // and false to the events.
            Player.UnEquip(Stack("Axe"));
            Player.ToggleToolsInHands(true, true);
            Player.ToggleToolsInHands(false, true);
            Assert.False(Player.GetSecondHandSlot().GO.activeSelf);
            Assert.Equal(new[] { false, true, false, true, false }, toggles);
        }

        [Fact]
        public void CustomAnimation_MovesItemToItsBoneWhileTheClipPlays()
        {
            Player.EquipWithAnimation(Stack("Bow"));
            EquipmentSlot hand = Player.GetHandSlot();

            // While the Bow's custom clip plays, the prefab is Bow_Drawn under LeftHand and
            // CurrentBone differs from OriginalBone; after 1.1 s (33 frames) it is back on
            // RightHand.
            Assert.Equal("LeftHand", hand.GO.transform.parent.name);
            Assert.Equal("Bow_Drawn", hand.GO.name);
            Assert.NotSame(hand.OriginalBone, hand.CurrentBone);
            Wait(1.1f);
            Assert.Equal("RightHand", hand.GO.transform.parent.name);
            Assert.Same(hand.OriginalBone, hand.CurrentBone);

            Player.EquipWithAnimation(Stack("Bow"));
            // ResetToBoneHandSlot returns it to RightHand at once, without waiting for the clip.
            Player.ResetToBoneHandSlot();
            Assert.Equal("RightHand", hand.GO.transform.parent.name);
        }

        [Fact]
        public void ShortcutKeys_InUseMode_EquipAndUnequip_OnlyWhenEnabled()
        {
            Player.Shortcuts[0].ItemStack = Stack("Axe");

            // Key 1 maps to shortcut 0 and does nothing while shortcuts are off; once they are on,
            // each press toggles the Axe between equipped and unequipped.
            Key("1");
            Assert.False(Player.GetHandSlot().HasItem);
            Player.ToggleShortcuts(true);
            Key("1");
            Assert.Same(Stack("Axe"), Player.GetHandSlot().ItemStack);
            Key("1");
            Assert.False(Player.GetHandSlot().HasItem);
            Key("1");
            // The last press equipped the Axe, and once shortcuts are off key 1 no longer unequips
            // it.
            Player.ToggleShortcuts(false);
            Key("1");
            Assert.True(Player.GetHandSlot().HasItem);
        }
    }
}
