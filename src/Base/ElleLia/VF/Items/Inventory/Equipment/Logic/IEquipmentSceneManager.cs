  /*
   * Declares a scene-level equipment manager on an ISceneContainer that exposes an
   * EquipmentSceneConfigSO and raises a bool event named OnSwitchPlayerPreviewActivity.
   */
  using ElleLia.Core.Architecture.Data;
  using ElleLia.Core.Architecture.Logic;
  using ElleLia.VF.Items.Inventory.Equipment.Data;
  
  namespace ElleLia.VF.Items.Inventory.Equipment.Logic
  {
      public interface IEquipmentSceneManager : ILogicManager<ISceneContainer>
      {
          EquipmentSceneConfigSO Config { get; }
  
          event System.Action<bool> OnSwitchPlayerPreviewActivity;
      }
  }
