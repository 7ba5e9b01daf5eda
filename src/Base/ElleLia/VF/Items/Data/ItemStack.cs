/*
 * Holds an item with a mutable amount and a state. Every State assignment moves the old value into
 * PreviousState, even when the new value is the same.
 */
namespace ElleLia.VF.Items.Data
{
    public class ItemStack
    {
        private ItemStackState _state;

        public Item Item { get; }
        public int Amount { get; set; }
        public ItemStackState PreviousState { get; private set; }

        public ItemStackState State
        {
            get => _state;
            set
            {
                PreviousState = _state;
                _state = value;
            }
        }

        public ItemStack(Item p_item, int p_amount)
        {
            Item = p_item;
            Amount = p_amount;
        }
    }
}
