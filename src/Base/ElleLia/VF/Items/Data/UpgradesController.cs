/*
 * Holds a list built from the given upgrades, so later changes to the passed array don't reach it;
 * GetUpgrades returns that list.
 */
using System.Collections.Generic;

namespace ElleLia.VF.Items.Data
{
    public class UpgradesController
    {
        private readonly List<ItemUpgrade> _upgrades;

        public UpgradesController(params ItemUpgrade[] p_upgrades)
        {
            _upgrades = new List<ItemUpgrade>(p_upgrades);
        }

        public IEnumerable<ItemUpgrade> GetUpgrades() => _upgrades;
    }
}
