/*
 * Installs inventory logic by creating an InventoryObjectManager on this installer's container;
 * the instance is not stored here.
 */
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.Items.Inventory.Logic
{
    public class InventoryObjectInstaller : ObjectContainerInstaller
    {
        public override void Install()
        {
            new InventoryObjectManager(Container);
        }
    }
}
