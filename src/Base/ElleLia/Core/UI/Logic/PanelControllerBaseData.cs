/*
 * Bundle of scene container, panel object and sub panel map, passed by reference to panel
 * constructors.
 */
using System.Collections.Generic;
using ElleLia.Core.Architecture.Data;

namespace ElleLia.Core.UI.Logic
{
    public struct PanelControllerBaseData
    {
        public ISceneContainer SceneContainer;
        public PanelReferences PanelReferences;
        public Dictionary<string, PanelController> SubPanels;
    }
}
