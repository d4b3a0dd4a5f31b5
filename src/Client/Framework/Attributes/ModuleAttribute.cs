using System;

namespace PELDEBEX.Client.Framework.Attributes
{
    /// <summary>
    /// Names the key under which ModuleInfoCollection finds an IModule class.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public ModuleAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public bool AllowMultipleInstances { get; set; }
    }
}
