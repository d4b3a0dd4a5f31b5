using System;
using System.Collections.Generic;

namespace PELDEBEX.Utils.DependencyInjection
{
    /// <summary>
    /// The types a module registers with the container. Implementations need a public
    /// parameterless constructor; Container.RegisterAll finds them.
    /// </summary>
    public interface IRegisterTypeCollection
    {
        IEnumerable<RegisterType> RegisterTypes { get; }
    }

    public sealed class RegisterType
    {
        private RegisterType(Type type)
        {
            Type = type;
        }

        public Type Type { get; }

        public sealed class Builder
        {
            private Type _type;

            public static Builder CreateBuilder()
            {
                return new Builder();
            }

            public Builder SetRegisterType(Type type)
            {
                _type = type;
                return this;
            }

            public RegisterType Build()
            {
                return new RegisterType(_type);
            }
        }
    }
}
