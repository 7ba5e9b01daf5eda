  /*
   * Drives a panel for binding items to shortcuts. It pairs each UI ShortcutSlot in panel element
   * 1 with a logical shortcut of the player's EquipmentPlayerManager. While the panel is active
   * the manager is in ASSIGN mode, and it returns to USE when the panel deactivates. Dropping an
   * inventory slot on a shortcut assigns it. A handler registered on the manager supplies the item
   * to assign, reading the inventory panel's selected slot first and falling back to the equipment
   * panel's. The UI controllers these handlers read are looked up only in OnStart, so the handlers
   * rely on OnStart having run.
   */
  using ElleLia.Core.UI.Logic;
  using ElleLia.Helpers;
  using ElleLia.VF.Items.Data;
  using ElleLia.VF.Items.Inventory.Equipment.Logic;
  using ElleLia.VF.Items.Inventory.Presentation;
  using ElleLia.VF.Presentation;
  using System.Linq;
  using UnityEngine;
  
  namespace ElleLia.VF.Items.Inventory.Equipment.Presentation
  {
      public class EqPanelShortcutsController : PanelController
      {
          private InventoryUIControllerSchemeSO _inventoryUIScheme;
          private EquipmentUIControllerSchemeSO _equipmentUIScheme;
          private EquipmentPlayerManager _playerEquipment;
          private InventoryUIController _inventoryUIController;
          private EquipmentUIController _equipmentUIController;
          private ShortcutSlot[] _shortcutsSlots;
  
          public EqPanelShortcutsController(ref PanelControllerBaseData p_baseData, InventoryUIControllerSchemeSO p_inventoryUIScheme, EquipmentUIControllerSchemeSO p_equipmentUIScheme) : base(ref p_baseData)
          {
              this._inventoryUIScheme = p_inventoryUIScheme;
              this._equipmentUIScheme = p_equipmentUIScheme;
  
              _playerEquipment = SceneContainer.Project.Player.GetElement<EquipmentPlayerManager>(true);
              _playerEquipment.OnGetItemToAssignToShortcut += GetItemToAssignToShortcutHandler;
              
              // InitializeSlots pairs these UI slots with the manager's Shortcuts by index, so
              // their order must match.
              _shortcutsSlots = PanelReferences.PanelElements[1].GetAllReferencesOfType<ShortcutSlot>().ToArray();
              InitializeSlots();
          }
  
          public override void OnStart()
          {
              IUiSceneManager uiSceneManager = SceneContainer.GetElement<IUiSceneManager>(true);
              _inventoryUIController = uiSceneManager.GetPanel<InventoryUIController>(_inventoryUIScheme.PanelName);
              _equipmentUIController = uiSceneManager.GetPanel<EquipmentUIController>(_equipmentUIScheme.PanelName);
          }
  
          public override void ActivationLogic()
          {
              base.ActivationLogic();
              
              _playerEquipment.SetShortcutMode(EquipmentShortcutMode.ASSIGN);
          }
  
          public override void DeactivationLogic()
          {
              base.DeactivationLogic();
              
              _playerEquipment.SetShortcutMode(EquipmentShortcutMode.USE);
              // Clears highlights left on every slot when leaving assign mode.
              foreach (var shortcutsSlot in _shortcutsSlots)
              {
                  shortcutsSlot.ResetHighlight();
              }
          }
  
          private void InitializeSlots()
          {
              // A count mismatch is only logged, and the loop binds the first min(UI, logic)
              // pairs. For example, 8 UI slots and 10 shortcuts bind 8, leaving shortcuts 9 and 10
              // without UI.
              if (_shortcutsSlots.Length != _playerEquipment.Shortcuts.Length)
              {
                  Debug.LogError("Shortcut UI amount is not equal to the logical shortcuts amount." +
                                 $" UI: {_shortcutsSlots.Length} | Logic: {_playerEquipment.Shortcuts.Length}");
              }
  
              for (int i = 0; i < System.Math.Min(_shortcutsSlots.Length, _playerEquipment.Shortcuts.Length); i++)
              {
                  _shortcutsSlots[i].Initialize(_playerEquipment.Shortcuts[i]);
                  _shortcutsSlots[i].OnSelect += ShortcutSelectHandler;
                  _shortcutsSlots[i].OnDropEvent += ShortcutDropHandler;
              }
          }
          
          private void ShortcutSelectHandler(ShortcutSlot p_shortcutSlot)
          {
              // Selecting an empty shortcut does nothing; otherwise the inventory panel shows the
              // bound stack's info.
              if (p_shortcutSlot.Shortcut.ItemStack != null)
              {
                  //Select item in inventory context
                  _inventoryUIController.SetItemInfo(p_shortcutSlot.Shortcut.ItemStack);
              }
          }
          
          private void ShortcutDropHandler(ShortcutSlot p_shortcutSlot)
          {
              // Only a drag that started from an inventory slot holding a stack with an item is
              // accepted. Other draggables, or empty stacks, leave the shortcut unchanged.
              if(_inventoryUIController.DragAndDropController.Draggable is InventorySlot invSlot
                 && invSlot.ItemStack != null
                 && invSlot.ItemStack.Item != null)
              {
                  _playerEquipment.AssignShortcut(p_shortcutSlot.Shortcut);
                  // ResetDrag and the visibility refresh run only when an assignment was made.
                  invSlot.ResetDrag();
                  _inventoryUIController.UpdateAllStacksVisibility();
              }
          }
          
          private ItemStack GetItemToAssignToShortcutHandler()
          {
              // The inventory selection wins. The equipment panel's selected slot is used only
              // when no inventory slot is selected or it has a null stack, and null is returned
              // when neither has one.
              return _inventoryUIController.SelectedSlot?.ItemStack 
                     ?? _equipmentUIController.SelectedSlot?.Slot.ItemStack;
          }
      }
  }
