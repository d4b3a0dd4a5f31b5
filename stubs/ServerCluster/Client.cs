// Stand-in for the CRM server's service contract: the accessors IClientImpl hands out.
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Enum;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Server;

namespace PELDEBEX.ServerCluster.Client
{
    public interface IContactDB
    {
        /// <summary>A copy of the contact; throws DatabaseException(RecordNotFound) for an unknown id.</summary>
        ContactLong Read(Guid id);
        /// <summary>Gives the contact and its rows ids and returns the contact's.</summary>
        Guid Insert(ContactLong contact);
        void Update(ContactLong contact);
        void Delete(Guid id);
        IList<Contact> LoadAll();
        /// <summary>Ids of the contacts that have this e-mail address.</summary>
        IList<Guid> FindByEmail(string email);
        IList<PortfolioContact> LoadAllPortfolioContacts(Guid categoryId);
    }

    public interface ICompanyDB
    {
        IList<CompanyLong> LoadAll();
        Guid Insert(CompanyLong company);
    }

    public interface ICategoryDB
    {
        IList<Category> LoadAll();
    }

    public interface IEntityRelationDB
    {
        Guid[] ListAllIds(EntityType fromType, Guid fromId, EntityType toType, EntityRelationType relationType);
        bool Contains(EntityRelation relation);
        void Insert(EntityRelation relation);
    }

    public interface IContactMetaDB
    {
        IList<ContactMeta> LoadAll();
    }

    public interface IServerSettingDB
    {
        /// <summary>Null when the key is not set.</summary>
        ServerSetting Get(string key);
    }

    public interface IMSWordTemplateDB
    {
        /// <summary>Null when no default template exists for the type.</summary>
        MSWordTemplateLong ReadDefault(MSWordTemplateType templateType);
    }

    public interface IUserDB
    {
        User GetLoginUser();
        User Read(Guid id);
    }
}
