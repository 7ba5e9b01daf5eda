/*
 * Asset that names a panel object and creates the controller for it from the shared base data.
 */
using UnityEngine;

namespace ElleLia.Core.UI.Logic
{
    public abstract class PanelControllerSchemeSO : ScriptableObject
    {
        [SerializeField] private string _panelName;

        public string PanelName => _panelName;

        public abstract PanelController CreatePanelController(ref PanelControllerBaseData p_baseData);
    }
}
