// Stand-in for the CRM server: an in-memory store kept in one XML file, seeded from Seed.xml.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.CustomException;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Enum;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Server
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    /// <summary>
    /// Everything the client reads is a copy, and every change is written back to the store file
    /// at once. One lock guards the store, since the client calls in from worker threads too.
    /// </summary>
    public class ClientImpl : IClientImpl, IContactDB, ICompanyDB, ICategoryDB, IEntityRelationDB, IContactMetaDB, IServerSettingDB, IMSWordTemplateDB, IUserDB
    {
        private readonly object _lock = new object();
        private readonly string _storePath;
        private readonly Store _store;

        public ClientImpl(string storePath)
        {
            _storePath = Path.GetFullPath(storePath);
            if (File.Exists(_storePath))
            {
                _store = (Store)XmlMap.Read(XElement.Load(_storePath, LoadOptions.PreserveWhitespace), typeof(Store));
                return;
            }
            using (Stream seed = typeof(ClientImpl).Assembly.GetManifestResourceStream("PELDEBEX.ServerCluster.Seed.xml"))
            {
                _store = (Store)XmlMap.Read(XElement.Load(seed, LoadOptions.PreserveWhitespace), typeof(Store));
            }
            Save();
        }

        public IContactDB ContactDB => this;
        public ICompanyDB CompanyDB => this;
        public ICategoryDB CategoryDB => this;
        public IEntityRelationDB EntityRelationDB => this;
        public IContactMetaDB ContactMetaDB => this;
        public IServerSettingDB ServerSettingDB => this;
        public IMSWordTemplateDB MSWordTemplateDB => this;
        public IUserDB UserDB => this;

        #region Contacts

        ContactLong IContactDB.Read(Guid id)
        {
            lock (_lock)
            {
                ContactLong contact = XmlMap.Copy(FindContact(id));
                contact.BusinessEntities = _store.Relations
                    .Select(r => Other(r, EntityType.Contact, id))
                    .Where(e => e != null && (e.EntityType == EntityType.Company || e.EntityType == EntityType.Category))
                    .Distinct().ToList();
                contact.ContactMetas = XmlMap.Copy(_store.ContactMetas);
                contact.Extension = contact.Extension ?? new ContactExtension();
                foreach (ContactMeta meta in _store.ContactMetas.Where(m => !contact.Extension.Extensions.ContainsKey(m.Name)))
                {
                    contact.Extension.Extensions[meta.Name] = null;
                }
                return contact;
            }
        }

        Guid IContactDB.Insert(ContactLong contact)
        {
            ContactLong copy = XmlMap.Copy(contact);
            Guid id = copy.Contact.Id;
            lock (_lock)
            {
                if (id != Guid.Empty && _store.Contacts.Any(c => c.Contact.Id == id))
                {
                    throw new DatabaseException(ErrorCode.DuplicatedRecord, "A contact with id " + id + " exists.");
                }
                if (id == Guid.Empty)
                {
                    id = copy.Contact.Id = Guid.NewGuid();
                }
                Prepare(copy, contact.BusinessEntities);
                _store.Contacts.Add(copy);
                Save();
            }
            Console.WriteLine("Contact inserted: " + id);
            return id;
        }

        void IContactDB.Update(ContactLong contact)
        {
            ContactLong copy = XmlMap.Copy(contact);
            lock (_lock)
            {
                int index = _store.Contacts.IndexOf(FindContact(copy.Contact.Id));
                Prepare(copy, contact.BusinessEntities);
                _store.Contacts[index] = copy;
                Save();
            }
        }

        void IContactDB.Delete(Guid id)
        {
            lock (_lock)
            {
                _store.Contacts.Remove(FindContact(id));
                _store.Relations.RemoveAll(r => Other(r, EntityType.Contact, id) != null);
                Save();
            }
        }

        IList<Contact> IContactDB.LoadAll()
        {
            lock (_lock)
            {
                return _store.Contacts.Select(c => XmlMap.Copy(c.Contact)).ToList();
            }
        }

        IList<Guid> IContactDB.FindByEmail(string email)
        {
            lock (_lock)
            {
                return FindByEmail(email);
            }
        }

        IList<PortfolioContact> IContactDB.LoadAllPortfolioContacts(Guid categoryId)
        {
            lock (_lock)
            {
                return XmlMap.Copy(_store.PortfolioContacts.Where(p => p.CategoryId == categoryId).ToList());
            }
        }

        private ContactLong FindContact(Guid id)
        {
            return _store.Contacts.FirstOrDefault(c => c.Contact.Id == id)
                   ?? throw new DatabaseException(ErrorCode.RecordNotFound, "No contact with id " + id + ".");
        }

        private List<Guid> FindByEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return new List<Guid>();
            }
            return _store.Contacts
                .Where(c => c.EmailAddresses.Any(m => string.Equals(m.Email?.Trim(), email.Trim(), StringComparison.OrdinalIgnoreCase)))
                .Select(c => c.Contact.Id).ToList();
        }

        /// <summary>
        /// Makes a contact copy ready to be stored: an e-mail address another contact has is a
        /// duplicate; new rows get ids; the Glue relations to its companies and categories are
        /// replaced by the given ones (kept when null). Metas and relations are not kept in it.
        /// </summary>
        private void Prepare(ContactLong contact, IList<Entity> businessEntities)
        {
            Guid id = contact.Contact.Id;
            foreach (var email in contact.EmailAddresses)
            {
                if (FindByEmail(email.Email).Any(other => other != id))
                {
                    throw new DatabaseException(ErrorCode.DuplicatedRecord, "The e-mail address " + email.Email + " is used by another contact.");
                }
            }
            foreach (IEnumerable rows in new IEnumerable[] { contact.EmailAddresses, contact.PhoneNumbers, contact.PostAddresses, contact.BusinessCards, contact.Photos })
            {
                foreach (object row in rows)
                {
                    var property = row.GetType().GetProperty("Id");
                    if ((Guid)property.GetValue(row) == Guid.Empty)
                    {
                        property.SetValue(row, Guid.NewGuid());
                    }
                }
            }
            if (contact.IMAccount != null)
            {
                contact.IMAccount.EntityType = EntityType.Contact;
                contact.IMAccount.EntityId = id;
            }
            if (businessEntities != null)
            {
                _store.Relations.RemoveAll(r => r.RelationType == EntityRelationType.Glue && Other(r, EntityType.Contact, id) is Entity e
                                                && (e.EntityType == EntityType.Company || e.EntityType == EntityType.Category));
                foreach (Entity entity in businessEntities.Distinct())
                {
                    _store.Relations.Add(new EntityRelation(EntityType.Contact, id, entity.EntityType, entity.Id, EntityRelationType.Glue));
                }
            }
            contact.BusinessEntities = null;
            contact.ContactMetas = new List<ContactMeta>();
        }

        #endregion

        #region Companies, categories, relations

        IList<CompanyLong> ICompanyDB.LoadAll()
        {
            lock (_lock)
            {
                return XmlMap.Copy(_store.Companies);
            }
        }

        Guid ICompanyDB.Insert(CompanyLong company)
        {
            CompanyLong copy = XmlMap.Copy(company);
            lock (_lock)
            {
                string name = copy.Company.CompanyName?.Trim();
                if (_store.Companies.Any(c => c.Company.Id == copy.Company.Id
                                              || string.Equals(c.Company.CompanyName, name, StringComparison.OrdinalIgnoreCase)))
                {
                    throw new DatabaseException(ErrorCode.DuplicatedRecord, "The company " + name + " exists.");
                }
                copy.Company.CompanyName = name;
                if (copy.Company.Id == Guid.Empty)
                {
                    copy.Company.Id = Guid.NewGuid();
                }
                if (copy.PostAddress != null && copy.PostAddress.Id == Guid.Empty)
                {
                    copy.PostAddress.Id = Guid.NewGuid();
                }
                _store.Companies.Add(copy);
                Save();
                return copy.Company.Id;
            }
        }

        IList<Category> ICategoryDB.LoadAll()
        {
            lock (_lock)
            {
                return XmlMap.Copy(_store.Categories);
            }
        }

        Guid[] IEntityRelationDB.ListAllIds(EntityType fromType, Guid fromId, EntityType toType, EntityRelationType relationType)
        {
            lock (_lock)
            {
                return _store.Relations.Where(r => r.RelationType == relationType)
                    .Select(r => Other(r, fromType, fromId))
                    .Where(e => e != null && e.EntityType == toType)
                    .Select(e => e.Id).Distinct().ToArray();
            }
        }

        bool IEntityRelationDB.Contains(EntityRelation relation)
        {
            lock (_lock)
            {
                return _store.Relations.Any(r => Matches(r, relation));
            }
        }

        void IEntityRelationDB.Insert(EntityRelation relation)
        {
            lock (_lock)
            {
                if (_store.Relations.Any(r => Matches(r, relation)))
                {
                    throw new DatabaseException(ErrorCode.DuplicatedRecord, "The relation exists.");
                }
                _store.Relations.Add(new EntityRelation(relation.ParentType, relation.ParentId, relation.ChildType, relation.ChildId, relation.RelationType));
                Save();
            }
        }

        /// <summary>The entity at the other end of the relation, when one end is (type, id).</summary>
        private static Entity Other(EntityRelation r, EntityType type, Guid id)
        {
            if (r.ParentType == type && r.ParentId == id) return new Entity(r.ChildType, r.ChildId);
            if (r.ChildType == type && r.ChildId == id) return new Entity(r.ParentType, r.ParentId);
            return null;
        }

        private static bool Matches(EntityRelation r, EntityRelation other) =>
            r.RelationType == other.RelationType && new Entity(other.ChildType, other.ChildId).Equals(Other(r, other.ParentType, other.ParentId));

        #endregion

        #region Metas, settings, templates, users

        IList<ContactMeta> IContactMetaDB.LoadAll()
        {
            lock (_lock)
            {
                return XmlMap.Copy(_store.ContactMetas);
            }
        }

        ServerSetting IServerSettingDB.Get(string key)
        {
            lock (_lock)
            {
                return XmlMap.Copy(_store.Settings.FirstOrDefault(s => s.Key == key));
            }
        }

        MSWordTemplateLong IMSWordTemplateDB.ReadDefault(MSWordTemplateType templateType)
        {
            lock (_lock)
            {
                return XmlMap.Copy(_store.Templates.FirstOrDefault(t => t.TemplateType == templateType && t.IsDefault));
            }
        }

        /// <summary>The stand-in has no sign-in: the first user of the store is the one logged in.</summary>
        User IUserDB.GetLoginUser()
        {
            lock (_lock)
            {
                return XmlMap.Copy(_store.Users.First());
            }
        }

        User IUserDB.Read(Guid id)
        {
            lock (_lock)
            {
                return XmlMap.Copy(_store.Users.FirstOrDefault(u => u.Id == id));
            }
        }

        #endregion

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_storePath));
            XmlMap.Write("Store", _store).Save(_storePath);
        }

        /// <summary>The store file's content.</summary>
        private class Store
        {
            public List<User> Users { get; set; } = new List<User>();
            public List<Category> Categories { get; set; } = new List<Category>();
            public List<CompanyLong> Companies { get; set; } = new List<CompanyLong>();
            public List<ContactLong> Contacts { get; set; } = new List<ContactLong>();
            public List<EntityRelation> Relations { get; set; } = new List<EntityRelation>();
            public List<ContactMeta> ContactMetas { get; set; } = new List<ContactMeta>();
            public List<ServerSetting> Settings { get; set; } = new List<ServerSetting>();
            public List<MSWordTemplateLong> Templates { get; set; } = new List<MSWordTemplateLong>();
            public List<PortfolioContact> PortfolioContacts { get; set; } = new List<PortfolioContact>();
        }
    }
}
