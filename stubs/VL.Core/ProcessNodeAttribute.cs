// Stand-in for VL.Core's ProcessNode attribute: marks a hand-written class as a process node
// (Create, then Update every frame).
using System;

namespace VL.Core
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ProcessNodeAttribute : Attribute
    {
    }
}
