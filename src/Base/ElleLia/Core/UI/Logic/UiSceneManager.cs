/*
 * Scene manager that builds panel controllers from schemes, links nested panels as sub panels, and
 * forwards per-frame updates. Because ILogicManager is listed again, the public InitializeElement
 * replaces the base's empty version when the scene initializes its managers, so setup happens
 * there rather than in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using UnityEngine;

namespace ElleLia.Core.UI.Logic
{
    public class UiSceneManager : LogicManager<ISceneContainer>, IUiSceneManager, ILogicManager<ISceneContainer>
    {
        private readonly Transform _canvas;
        private readonly PanelControllerSchemeSO[] _schemes;
        private readonly Dictionary<string, PanelController> _panels = new Dictionary<string, PanelController>();

        public UiSceneManager(ISceneContainer p_container, Transform p_canvas, params PanelControllerSchemeSO[] p_schemes) : base(p_container)
        {
            _canvas = p_canvas;
            _schemes = p_schemes;
        }

        public void InitializeElement()
        {
            PanelReferences[] views = _canvas.GetComponentsInChildren<PanelReferences>();
            List<PanelControllerBaseData> panelsData = new List<PanelControllerBaseData>();
            foreach (PanelControllerSchemeSO scheme in _schemes)
            {
                // Panels are matched to schemes by game object name; a scheme with no matching
                // panel makes First throw.
                PanelControllerBaseData baseData = new PanelControllerBaseData
                {
                    SceneContainer = Container,
                    PanelReferences = views.First(x => x.name == scheme.PanelName),
                    SubPanels = new Dictionary<string, PanelController>()
                };
                // The controller receives the same SubPanels dictionary as the copy of baseData
                // stored below, so filling that dictionary later reaches the controller.
                _panels[scheme.PanelName] = scheme.CreatePanelController(ref baseData);
                panelsData.Add(baseData);
            }

            foreach (PanelControllerBaseData parent in panelsData)
            {
                // The parent's own component comes first in the result and is skipped; every
                // nested panel, not just direct children, is added, and each one needs a scheme or
                // the lookup throws KeyNotFoundException.
                foreach (PanelReferences child in parent.PanelReferences.GetComponentsInChildren<PanelReferences>().Skip(1))
                    parent.SubPanels[child.name] = _panels[child.name];
            }

            // OnStart runs only after all sub panel links exist.
            foreach (PanelController panel in _panels.Values)
                panel.OnStart();
        }

        public T GetPanel<T>(string p_name) where T : PanelController
        {
            // An unknown name throws, and a controller of another type gives null.
            return _panels[p_name] as T;
        }

        public void Update()
        {
            foreach (PanelController panel in _panels.Values)
                panel.OnUpdate();
        }
    }
}
