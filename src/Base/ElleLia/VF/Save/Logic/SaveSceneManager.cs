/*
 * Saves and restores a scene's savable managers, keeping one in-memory SaveRegister per key across
 * calls. Each Save or Load collects the managers whose CanSaveObject is true, lets each write or
 * read its register, then runs that register's pending callbacks.
 */
using System.Collections.Generic;
using System.Linq;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Save.Logic;

namespace ElleLia.VF.Save.Logic
{
    public class SaveSceneManager
    {
        private readonly SceneContainer _scene;
        private readonly Dictionary<string, SaveRegister> _registers = new Dictionary<string, SaveRegister>();

        public SaveSceneManager(SceneContainer p_scene)
        {
            _scene = p_scene;
        }

        public void Save()
        {
            foreach ((string key, ISavableObjectManager manager) in GetSavableManagers())
            {
                if (!_registers.TryGetValue(key, out SaveRegister register))
                    _registers[key] = register = new SaveRegister();

                manager.Save(register);
                register.RunPendingCallbacks();
            }
        }

        public void Load()
        {
            foreach ((string key, ISavableObjectManager manager) in GetSavableManagers())
            {
                // Managers with no register yet are skipped, so a Load before any Save does
                // nothing for them.
                if (!_registers.TryGetValue(key, out SaveRegister register))
                    continue;

                manager.Load(register);
                register.RunPendingCallbacks();
            }
        }

        private IEnumerable<(string, ISavableObjectManager)> GetSavableManagers()
        {
            IEnumerable<(string, ISavableObjectManager)> sceneManagers = _scene.Elements.OfType<ISavableObjectManager>()
                .Select(x => (x.SaveRegisterID, x));
            IEnumerable<(string, ISavableObjectManager)> objectManagers = _scene.Objects
                .SelectMany(o => o.Elements.OfType<ISavableObjectManager>().Select(x => ($"{o}/{x.SaveRegisterID}", x)));

            // Scene managers come first, then object managers, and both are filtered by
            // CanSaveObject before use.
            return sceneManagers.Concat(objectManagers).Where(x => x.Item2.CanSaveObject).ToArray();
        }
    }
}
