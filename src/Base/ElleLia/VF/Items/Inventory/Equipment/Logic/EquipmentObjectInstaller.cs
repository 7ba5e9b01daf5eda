/*
 * Chooses which equipment manager to create for a game object from its tag. A "Player" tag gets
 * the player manager and an "Npc" tag gets the general object manager. Both receive the same
 * container and serialized equipment data. Any other tag gets no manager.
 */
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Statistics.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Data;
using ElleLia.VF.Items.Inventory.Logic;
using UnityEngine;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    /// <summary>
    /// If the inventory and statistics installers are missing from this object, Unity adds them, so
    /// they always sit next to this installer.
    /// </summary>
    [RequireComponent(
        typeof(InventoryObjectInstaller),
        typeof(StatisticsObjectInstaller)
    )]
    public class EquipmentObjectInstaller : ObjectContainerInstaller
    {
        [SerializeField]
        private EquipmentObjectData _data = new EquipmentObjectData();

        private bool IsPlayer => gameObject.CompareTag("Player");

        /// <summary>
        /// The Player tag is checked first and the two branches exclude each other. The created
        /// manager is not stored by this class.
        /// </summary>
        public override void Install()
        {
            if (IsPlayer)
            {
                BindPlayer();
            }
            else if (gameObject.CompareTag("Npc"))
            {
                BindNPC();
            }
        }

        private void BindPlayer()
        {
            new EquipmentPlayerManager(Container, _data);
        }

        private void BindNPC()
        {
            new EquipmentObjectManager(Container, _data);
        }
    }
}
