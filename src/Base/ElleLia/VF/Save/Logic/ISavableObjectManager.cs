/*
 * Contract for managers saved and loaded through a register keyed by ID, with a can-save flag.
 */
using ElleLia.Core.Save.Logic;

namespace ElleLia.VF.Save.Logic
{
    public interface ISavableObjectManager
    {
        string SaveRegisterID { get; }
        bool CanSaveObject { get; }
        void Save(ISaveRegisterController p_register);
        void Load(ILoadRegisterController p_register);
    }
}
