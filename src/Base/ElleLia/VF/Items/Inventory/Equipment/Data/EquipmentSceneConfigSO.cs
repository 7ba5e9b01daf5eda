/*
 * Asset holding scene-wide equipment settings: the select and deselect animation actions and the
 * save register definition for equipment stacks, all exposed as read-only getters over fields set
 * in the inspector.
 */
using ElleLia.Core.Animator.Data;
using ElleLia.Core.Save.Data;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Data
{
    [CreateAssetMenu(menuName = "Configs/Items/Inventory/Equipment/Equipment Scene Config")]
    public class EquipmentSceneConfigSO : ScriptableObject
    {
        [SerializeField] private AnimationActionSO _selectAnimDefinition;
        [SerializeField] private AnimationActionSO _deselectAnimDefinition;
        [SerializeField] private RegisterDefinitionSO _eqStackSaveRegister;
        public AnimationActionSO SelectAnimDefinition => _selectAnimDefinition;
        public AnimationActionSO DeselectAnimDefinition => _deselectAnimDefinition;
        public RegisterDefinitionSO EqStackSaveRegister => _eqStackSaveRegister;
    }
}
