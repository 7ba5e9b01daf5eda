/*
 * Marks an item that exposes a controller holding its upgrades.
 */
namespace ElleLia.VF.Items.Data
{
    public interface IUpgradeableItem
    {
        UpgradesController UpgradesController { get; }
    }
}
