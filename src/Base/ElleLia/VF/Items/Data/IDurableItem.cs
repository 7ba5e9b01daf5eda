/*
 * Contract for an object that exposes an ID and a GUID.
 */
using System;
using ElleLia.Core.Architecture.Data;

namespace ElleLia.VF.Items.Data
{
    public interface IDurableItem
    {
        UlongID ID { get; }
        Guid GUID { get; }
    }
}
