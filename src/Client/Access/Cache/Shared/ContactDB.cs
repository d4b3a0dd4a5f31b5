using System;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.Client.Access.Cache.Shared
{
    /// <summary>
    /// The caches read through to the server on each call, so they are never behind it; they
    /// raise EntityItemEvents after each write. Only static members (see the Shared forwarder).
    /// </summary>
    public class ContactDB
    {
        protected ContactDB()
        {
        }

        private static IContactDB Server => ServerProvider.Server.ContactDB;

        public static ContactLong Read(Guid id) => Server.Read(id);

        /// <summary>Null for an unknown id.</summary>
        public static ContactItem ContactFromContactId(Guid id)
        {
            Contact contact = Server.LoadAll().FirstOrDefault(c => c.Id == id);
            return contact == null ? null : ToItem(contact);
        }

        /// <summary>Whether another contact than id has this display name (ContactItem.ToString).</summary>
        public static bool IsDuplicate(Guid id, string name) =>
            Server.LoadAll().Any(c => c.Id != id && string.Equals(ToItem(c).ToString(), name?.Trim(), StringComparison.OrdinalIgnoreCase));

        public static Guid Insert(object sender, ContactLong contact)
        {
            Guid id = Server.Insert(contact);
            EntityItemEvents.OnUpdateEntityItem(sender, ContactFromContactId(id));
            return id;
        }

        public static void Update(object sender, ContactLong contact)
        {
            Server.Update(contact);
            EntityItemEvents.OnUpdateEntityItem(sender, ContactFromContactId(contact.Contact.Id));
        }

        public static void Delete(object sender, Guid id)
        {
            ContactItem item = ContactFromContactId(id);
            Server.Delete(id);
            EntityItemEvents.OnRemoveEntityItem(sender, item, null);
        }

        private static ContactItem ToItem(Contact contact) =>
            new ContactItem { Id = contact.Id, FirstName = contact.FirstName, LastName = contact.LastName, IfSystem = contact.IfSystem };
    }
}
