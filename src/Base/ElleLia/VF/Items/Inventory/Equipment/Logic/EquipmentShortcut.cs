/*
 * Pairs one input controller with the item stack assigned to it. Other code uses it to raise
 * assigned, equipped and unequipped notifications. Setting ItemStack raises nothing by itself, so
 * a change only reaches listeners through a matching Publish call, as ShortcutSlot does after
 * clearing the stack.
 */
using System;
using ElleLia.Core.Input.Logic;
using ElleLia.VF.Items.Data;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    public class EquipmentShortcut
    {
        public InputController Input { get; }

        public ItemStack ItemStack { get; set; }

        public event Action OnItemStackAssigned;
        
        public event Action OnEquipped;
        
        public event Action OnUnEquipped;

        public EquipmentShortcut(InputController p_input)
        {
            Input = p_input;
        }

        public void PublishItemStackAssigned()
        {
            OnItemStackAssigned?.Invoke();
        }

        public void PublishEquipped()
        {
            OnEquipped?.Invoke();
        }
        
        public void PublishUnEquipped()
        {
            OnUnEquipped?.Invoke();
        }
    }
}
