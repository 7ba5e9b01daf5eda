/*
 * Class-only attribute that attaches one group name string to a type.
 */
using System;

namespace ElleLia.Core.Quests.Data
{
    [AttributeUsage(AttributeTargets.Class)]
    public class NodeGroupAttribute : Attribute
    {
        public string Group { get; }

        public NodeGroupAttribute(string p_group)
        {
            Group = p_group;
        }
    }
}
