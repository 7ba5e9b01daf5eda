  /*
   * Extends the object equipment contract for the player with the hand and quiver slot
   * definitions, showing or hiding tools in hands, and animated equip and unequip calls. It adds
   * events for that toggle, a BoolDelegate query and the end of a deselect animation.
   */
  using ElleLia.Helpers;
  using ElleLia.VF.Items.Data;
  using ElleLia.VF.Items.Inventory.Equipment.Data;
  using System;
  
  namespace ElleLia.VF.Items.Inventory.Equipment.Logic
  {
      public interface IEquipmentPlayerManager : IEquipmentObjectManager
      {
          EquipmentSlotDefinitionSO HandSlotDefinition { get; }
          EquipmentSlotDefinitionSO QuiverSlotDefinition { get; }
          
          event System.Action<bool> OnToggledItemsInHands;
          event BoolDelegate OnCanShowToolsInHand;
          event System.Action<ItemStack> OnDeselectAnimEnd;
  
          void ResetToBoneHandSlot();
          void ResetToBoneSecondHandSlot();
          void ToggleToolsInHands(bool p_show, bool p_withAnimation);
          bool EquipWithAnimation(ItemStack p_stack, bool p_overrideSet = true);
          bool UnEquipWithAnimation(ItemStack p_stack);
          bool UnEquipWithAnimation(Item p_item, bool p_ignoreDelegate = false);
      }
  }
