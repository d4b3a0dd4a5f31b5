using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELDEBEX.Client.Framework.Attributes;

namespace PELDEBEX.Client.Framework
{
    public sealed class ModuleInfo
    {
        private readonly Type _type;
        private IModule _primaryModule;

        internal ModuleInfo(string name, Type type)
        {
            Name = name;
            _type = type;
        }

        public string Name { get; }

        /// <summary>
        /// The running primary instance; it is created on first use, and again once it is disposed.
        /// </summary>
        public IModule PrimaryModule
        {
            get
            {
                if (_primaryModule == null || (_primaryModule as Control)?.IsDisposed == true)
                {
                    CreateModule(true);
                }
                return _primaryModule;
            }
        }

        public IModule CreateModule()
        {
            return CreateModule(null, false);
        }

        public IModule CreateModule(bool primary)
        {
            return CreateModule(null, primary);
        }

        /// <summary>
        /// Creates a new instance each time. Options go to a public constructor taking their type,
        /// if the module has one; primary makes the instance the PrimaryModule.
        /// </summary>
        public IModule CreateModule(System.EventArgs options, bool primary)
        {
            ConstructorInfo ctor = options == null ? null : _type.GetConstructor(new[] { options.GetType() });
            var module = ctor != null ? (IModule)ctor.Invoke(new object[] { options }) : (IModule)Activator.CreateInstance(_type);
            if (primary)
            {
                _primaryModule = module;
            }
            return module;
        }
    }

    /// <summary>
    /// Every class of this program that implements IModule and carries [Module(key)], by key.
    /// </summary>
    public sealed class ModuleInfoCollection
    {
        private static readonly Lazy<ModuleInfoCollection> _instance = new Lazy<ModuleInfoCollection>(() => new ModuleInfoCollection());

        private readonly Dictionary<string, ModuleInfo> _modules;

        private ModuleInfoCollection()
        {
            _modules = typeof(ModuleInfoCollection).Assembly.GetTypes()
                .Where(t => typeof(IModule).IsAssignableFrom(t) && !t.IsAbstract)
                .Select(t => new { Type = t, Attribute = t.GetCustomAttribute<ModuleAttribute>() })
                .Where(m => m.Attribute != null)
                .ToDictionary(m => m.Attribute.Name, m => new ModuleInfo(m.Attribute.Name, m.Type));
        }

        public static ModuleInfoCollection InstanceOf()
        {
            return _instance.Value;
        }

        public ModuleInfo this[string name]
        {
            get
            {
                if (!_modules.TryGetValue(name, out ModuleInfo info))
                {
                    throw new KeyNotFoundException("No module is registered under the key '" + name + "'.");
                }
                return info;
            }
        }
    }
}
