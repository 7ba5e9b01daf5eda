/*
 * Scene installer asset that binds IEquipmentSceneManager to one eagerly created
 * EquipmentSceneManager. The serialized config asset is passed as its constructor argument.
 */
using UnityEngine;
using Zenject;
using ElleLia.VF.Items.Inventory.Equipment.Logic;
using ElleLia.VF.Items.Inventory.Equipment.Data;

namespace ElleLia.VF.Items.Inventory.Equipment.Logic
{
    [CreateAssetMenu(menuName = "Installers/Items/Inventory/Equipment/Equipment Scene Installer")]
    internal class EquipmentSceneInstallerSO : ScriptableObjectInstaller
    {
        [SerializeField]
        private EquipmentSceneConfigSO _config;

        public override void InstallBindings()
        {
            Container.Bind<IEquipmentSceneManager>().To<EquipmentSceneManager>().AsSingle().WithArguments(_config).NonLazy();
        }
    }
}
