/*
 * Supplies this module's dependency-injection registrations: a single entry for
 * ContactEditService, built once in the static constructor and returned as the same shared list on
 * every read of RegisterTypes.
 */
using System.Collections.Generic;
using PELDEBEX.Utils.DependencyInjection;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    public class ContactDetailRegisterTypeCollection : IRegisterTypeCollection
    {
        private static readonly IList<RegisterType> _registerTypes;

        static ContactDetailRegisterTypeCollection()
        {
            _registerTypes = new List<RegisterType>
            {
                RegisterType.Builder.CreateBuilder().SetRegisterType(typeof(ContactEditService)).Build()
            };
        }

        public IEnumerable<RegisterType> RegisterTypes
        {
            get { return _registerTypes; }
        }
    }
}
