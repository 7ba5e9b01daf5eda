/*
 * Read side of a save register: typed values by key and scope, plus deferred callbacks for child
 * registers.
 */
using System;

namespace ElleLia.Core.Save.Logic
{
    public interface ILoadRegisterController
    {
        T GetValue<T>(uint p_key, bool p_itemScope = false);
        void SubscribeRuntimeRegisterLoadCallback(Guid p_runtimeGuid, Action<ILoadRegisterController> p_callback);
    }
}
