/*
 * Returns a prefab chosen by gender and whether it is for the player.
 */
using UnityEngine;
using UnityEngine.Analytics;

namespace ElleLia.VF.Items.Data
{
    public interface IPrefabItemData
    {
        GameObject GetPrefab(Gender p_gender, bool p_forPlayer);
    }
}
