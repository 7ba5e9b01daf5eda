/*
 * Base for UI panel logic bound to a panel object, its scene container and a map of nested sub
 * panels; subclasses override the hook methods.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.UI.Logic
{
    public abstract class PanelController
    {
        protected ISceneContainer SceneContainer { get; }
        protected PanelReferences PanelReferences { get; }
        protected Dictionary<string, PanelController> SubPanels { get; }

        /// <summary>
        /// Uses the object's own active flag, not whether its parents are active.
        /// </summary>
        public bool IsOpen => PanelReferences.gameObject.activeSelf;

        protected PanelController(ref PanelControllerBaseData p_baseData)
        {
            SceneContainer = p_baseData.SceneContainer;
            PanelReferences = p_baseData.PanelReferences;
            SubPanels = p_baseData.SubPanels;
        }

        public virtual void OnStart() { }
        public virtual void OnUpdate() { }
        public virtual void PreActivationLogic() { }
        public virtual void ActivationLogic() { }
        public virtual void DeactivationLogic() { }

        public void ShowHidePanel(bool p_show)
        {
            // A request for the current state does nothing, so the show or hide hooks never run
            // twice in a row.
            if (IsOpen == p_show)
                return;

            if (p_show)
            {
                // PreActivationLogic runs while the object is still inactive and ActivationLogic
                // once it is active; when hiding, DeactivationLogic runs after the object is
                // switched off.
                PreActivationLogic();
                PanelReferences.gameObject.SetActive(true);
                ActivationLogic();
            }
            else
            {
                PanelReferences.gameObject.SetActive(false);
                DeactivationLogic();
            }
        }
    }
}
