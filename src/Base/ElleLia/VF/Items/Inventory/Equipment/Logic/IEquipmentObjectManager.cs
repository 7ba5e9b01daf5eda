  /*
   * Declares the equipment contract for an object: an array of slots backed by a category database
   * and an inventory, lookups of the hand, second-hand and quiver slots or of any slot by
   * definition or item, and equip and unequip calls that each return a bool. It is also a logic
   * manager of an IObjectContainer and savable. Listeners get events for equipping, before and
   * after unequipping, and switching, alongside two BoolDelegate events keyed by Item.
   */
  using ElleLia.Core.Architecture.Data;
  using ElleLia.Core.Architecture.Logic;
  using ElleLia.Helpers;
  using ElleLia.VF.Items.Data;
  using ElleLia.VF.Items.Inventory.Equipment.Data;
  using ElleLia.VF.Items.Inventory.Logic;
  using ElleLia.VF.Save.Logic;
  
  namespace ElleLia.VF.Items.Inventory.Equipment.Logic
  { 
      public interface IEquipmentObjectManager : ILogicManager<IObjectContainer>, ISavableObjectManager
      {
          EquippableItemCategoriesDatabase CategoriesDatabase { get; }
          EquipmentSlot[] Slots { get; }
          IInventoryObjectManager Inventory { get; }
  
          event System.Action<EquipmentSlot> OnEquipped;
          event System.Action<EquipmentSlot> OnBeforeUnequipped;
          /// <summary>
          /// Unlike OnEquipped, this passes the Item as well as the slot.
          /// </summary>
          event System.Action<EquipmentSlot, Item> OnUnequipped;
          event System.Action OnSwitched;
          event BoolDelegate<Item> OnCanEquip;
          event BoolDelegate<Item> OnCanUnEquip;
          
          EquipmentSlot GetHandSlot();
          EquipmentSlot GetSecondHandSlot();
          EquipmentSlot GetQuiverSlot();
          Item GetItemInHand();
          Item GetItemInSecondHand();
          Item GetItemInQuiver();
          T GetItemInHand<T>() where T : Item;
          T GetItemInSecondHand<T>() where T : Item;
          T GetItemInQuiver<T>() where T : Item;
          Item GetItemInSlot(EquipmentSlotDefinitionSO p_definition);
          EquipmentSlot GetSlotForItem(Item p_item);
          EquipmentSlot GetSlotByDefinition(EquipmentSlotDefinitionSO p_definition);
          bool Equip(Item p_item);
          bool Equip(ItemStack p_stack);
          bool ForceEquipToSlot(ItemStack p_itemStack, EquippableItemCategorySO p_category, EquipmentSlot p_slot);
          /// <summary>
          /// All three UnEquip overloads share the same optional flags, defaulting to posting audio
          /// and not ignoring the delegate.
          /// </summary>
          bool UnEquip(Item p_item, bool p_postAudio = true, bool p_ignoreDelegate = false);
          bool UnEquip(ItemStack p_itemStack, bool p_postAudio = true, bool p_ignoreDelegate = false);
          bool UnEquip(EquipmentSlot p_slot, bool p_postAudio = true, bool p_ignoreDelegate = false);
          bool IsEquipped(ItemStack p_itemStack);
          EquipmentBone GetBone(EquipmentBoneDefinitionSO p_boneDefinition);
      }
  }
