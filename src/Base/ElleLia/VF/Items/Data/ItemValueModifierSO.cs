/*
 * Abstract asset giving a float modifier for an item or an item scheme, plus a validity flag.
 */
using UnityEngine;

namespace ElleLia.VF.Items.Data
{
    public abstract class ItemValueModifierSO : ScriptableObject
    {
        public abstract bool IsValid { get; }
        public abstract float GetModifier(Item p_item);
        public abstract float GetModifier(ItemSchemeSO p_scheme);
    }
}
