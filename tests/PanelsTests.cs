/*
 * Exercises the inventory and equipment UI through pointer events and key presses. It covers
 * clicking and dropping items onto equipment slots, the shortcuts sub-panel, shortcut keys in
 * assign mode, and the HUD that shows the hand item and its shortcut. Each test starts with the
 * inventory panel open. Views are found by name under the canvas, so an item's inventory view
 * carries the item's name.
 */
using System.Collections.Generic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Presentation;
using ElleLia.VF.Items.Inventory.Presentation;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace ElleLia.Tests
{
    public class PanelsTests : WorldTests
    {
        public PanelsTests()
        {
            // The tests click and drag item views that live in this panel, so it must be open
            // first.
            _world.Ui.GetPanel<PanelController>("Inventory").ShowHidePanel(true);
        }

        private PanelController Equipment => _world.Ui.GetPanel<PanelController>("Equipment");

        /// <summary>
        /// Shows the hovered item as its name plus its durability percentage, for example Axe
        /// (100%).
        /// </summary>
        private string ItemInfo => View("Item_Info").GetComponent<TextMeshProUGUI>().text;

        [Fact]
        public void EquipmentPanel_ShowsSlots_ClicksEquipAndUnequip_CloseResets()
        {
            List<bool> previews = new List<bool>();
            _world.Scene.GetElement<EquipmentSceneManager>().OnSwitchPlayerPreviewActivity += previews.Add;
            // Opening the panel switches shortcuts to ASSIGN mode and turns the player preview on;
            // the empty hand slot shows Hand_Empty at alpha 0.2.
            Equipment.ShowHidePanel(true);
            EquipmentUiSlotRef hand = View("EQ_Hand").GetComponent<EquipmentUiSlotRef>();
            Assert.Equal(EquipmentShortcutMode.ASSIGN, Player.CurrentShortcutsMode);
            Assert.Equal(("Hand_Empty", 0.2f), (hand.Icon.sprite.name, hand.Icon.color.a));

            // Clicking an inventory item equips it: the hand icon shows the Axe at full alpha and
            // the Axe's inventory view is hidden.
            Pointer(View("Axe"), ExecuteEvents.pointerClickHandler);
            Assert.Same(Stack("Axe"), Player.GetHandSlot().ItemStack);
            Assert.Equal(("Axe", 1f), (hand.Icon.sprite.name, hand.Icon.color.a));
            Assert.False(View("Axe").activeSelf);

            // A click without a prior pointer enter leaves the Axe equipped; after entering, the
            // slot is highlighted, and a click unequips it and shows its inventory view again.
            Pointer(hand.gameObject, ExecuteEvents.pointerClickHandler);
            Assert.True(Player.GetHandSlot().HasItem);
            Pointer(hand.gameObject, ExecuteEvents.pointerEnterHandler);
            Assert.True(hand.HoverHighlight.activeSelf);
            Assert.Equal("Axe (100%)", ItemInfo);
            Pointer(hand.gameObject, ExecuteEvents.pointerClickHandler);
            Assert.False(Player.GetHandSlot().HasItem);
            Assert.True(View("Axe").activeSelf);

            Pointer(View("Shield"), ExecuteEvents.pointerClickHandler);
            Pointer(View("EQ_SecondHand"), ExecuteEvents.pointerEnterHandler);
            // Closing with the second-hand slot hovered clears its highlight, restores USE mode
            // and turns the preview off; a click on an inventory item then equips nothing.
            Equipment.ShowHidePanel(false);
            Assert.False(View("EQ_SecondHand").GetComponent<EquipmentUiSlotRef>().HoverHighlight.activeSelf);
            Assert.Equal(EquipmentShortcutMode.USE, Player.CurrentShortcutsMode);
            Assert.Equal(new[] { true, false }, previews);
            Pointer(View("Axe"), ExecuteEvents.pointerClickHandler);
            Assert.False(Player.GetHandSlot().HasItem);
        }

        [Fact]
        public void EquipmentPanel_DroppedInventoryItemIsEquippedOnlyOnItsSlot()
        {
            Equipment.ShowHidePanel(true);
            Pointer(View("Shield"), ExecuteEvents.beginDragHandler);

            // The dragged Shield is refused by the hand slot and equipped by the second-hand slot,
            // after which no draggable is left.
            Pointer(View("EQ_Hand"), ExecuteEvents.dropHandler);
            Assert.False(Player.GetSecondHandSlot().HasItem);
            Pointer(View("EQ_SecondHand"), ExecuteEvents.dropHandler);

            Assert.Same(Stack("Shield"), Player.GetSecondHandSlot().ItemStack);
            Assert.Null(_world.Ui.GetPanel<InventoryUIController>("Inventory").DragAndDropController.Draggable);
        }

        [Fact]
        public void ShortcutsSubPanel_DropAssigns_HoverShows_ClickClears_CloseResetsHighlight()
        {
            Equipment.ShowHidePanel(true);
            GameObject slot = View("Shortcut_1");
            Image icon = slot.transform.GetChild(0).GetComponent<Image>();
            Image frame = slot.transform.GetChild(1).GetComponent<Image>();
            // Enter, begin drag and exit mimic picking up the Axe before it is dropped on the
            // first shortcut slot.
            Pointer(View("Axe"), ExecuteEvents.pointerEnterHandler);
            Pointer(View("Axe"), ExecuteEvents.beginDragHandler);
            Pointer(View("Axe"), ExecuteEvents.pointerExitHandler);

            // The drop assigns shortcut 0 and shows the Axe in the icon, which is child 0 of the
            // slot; child 1 is the frame.
            Pointer(slot, ExecuteEvents.dropHandler);
            Assert.Same(Stack("Axe"), Player.Shortcuts[0].ItemStack);
            Assert.Equal("Axe", icon.sprite.name);

            // Hovering shows the item info and sets the frame's green to 0.8; a click clears the
            // shortcut and hides its icon, and closing the panel brings green back to 1.
            Pointer(slot, ExecuteEvents.pointerEnterHandler);
            Assert.Equal("Axe (100%)", ItemInfo);
            Assert.Equal(0.8f, frame.color.g);
            Pointer(slot, ExecuteEvents.pointerClickHandler);
            Assert.Null(Player.Shortcuts[0].ItemStack);
            Assert.False(icon.gameObject.activeSelf);
            Equipment.ShowHidePanel(false);
            Assert.Equal(1f, frame.color.g);
        }

        [Fact]
        public void ShortcutKeys_InAssignMode_AssignTheSelectedItemIfItsCategoryAllows()
        {
            Equipment.ShowHidePanel(true);
            Player.ToggleShortcuts(true);
            // Each key is pressed while a view is hovered: the Bow goes to shortcut 1, the Shield
            // is not assigned to shortcut 2, and hovering the hand slot assigns the equipped Axe
            // to shortcut 3.
            Pointer(View("Bow"), ExecuteEvents.pointerEnterHandler);
            Key("2");
            Pointer(View("Bow"), ExecuteEvents.pointerExitHandler);
            Pointer(View("Shield"), ExecuteEvents.pointerEnterHandler);
            Key("3");
            Pointer(View("Shield"), ExecuteEvents.pointerExitHandler);
            Player.Equip(Stack("Axe"));
            Pointer(View("EQ_Hand"), ExecuteEvents.pointerEnterHandler);
            Key("4");
            Pointer(View("EQ_Hand"), ExecuteEvents.pointerExitHandler);
            // With nothing hovered, key 5 clears shortcut 4 instead of equipping its Pickaxe.
            Player.Shortcuts[4].ItemStack = Stack("Pickaxe");
            Key("5");
            Player.ToggleShortcuts(false);

            Assert.Same(Stack("Bow"), Player.Shortcuts[1].ItemStack);
            Assert.Null(Player.Shortcuts[2].ItemStack);
            Assert.Same(Stack("Axe"), Player.Shortcuts[3].ItemStack);
            Assert.Null(Player.Shortcuts[4].ItemStack);
            Assert.False(Player.IsEquipped(Stack("Pickaxe")));
        }

        [Fact]
        public void Hud_ShowsHandItemAndItsKey_HighlightsItsShortcut_AndFadesTheBar()
        {
            // The first HUD entry mirrors shortcut 0 once PublishItemStackAssigned is called.
            EquipmentShortcutHUD entry = _world.ShortcutsBar.GetComponentsInChildren<EquipmentShortcutHUD>()[0];
            Player.Shortcuts[0].ItemStack = Stack("Axe");
            Player.Shortcuts[0].PublishItemStackAssigned();

            // Equipping the Axe held by shortcut 0 shows its icon and key 1 on the HUD and
            // highlights the entry.
            Player.EquipWithAnimation(Stack("Axe"));
            Assert.Equal("Axe", _world.ToolIcon.sprite.name);
            Assert.Equal("1", _world.ShortcutKey.text);
            Assert.Equal(("1", "Axe", true), (entry.ShortcutName.text, entry.ItemIcon.sprite.name, entry.HighlightedFrame.gameObject.activeSelf));
            // The bar stays fully visible 0.5 s in and has faded to 0 by 3 s.
            Wait(0.5f);
            Assert.Equal(1f, _world.ShortcutsBar.alpha);
            Wait(2.5f);
            Assert.Equal(0f, _world.ShortcutsBar.alpha);

            // The Pickaxe has no shortcut, so the key display and the highlight go off;
            // unequipping then hides the tool icon.
            Player.Equip(Stack("Pickaxe"));
            Assert.Equal("Pickaxe", _world.ToolIcon.sprite.name);
            Assert.False(_world.ShortcutKey.transform.parent.gameObject.activeSelf);
            Assert.False(entry.HighlightedFrame.gameObject.activeSelf);
            Player.UnEquip(Stack("Pickaxe"));
            Assert.False(_world.ToolIcon.gameObject.activeSelf);
        }
    }
}
