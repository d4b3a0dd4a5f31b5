// Stand-in for the CRM server's data contract: relations, errors, keys, extensions, social accounts, metas, settings.
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Common
{
    public enum EntityRelationType
    {
        Glue
    }

    /// <summary>A relation between two entities; it matches either way round.</summary>
    public class EntityRelation
    {
        private EntityRelation()
        {
        }

        public EntityRelation(EntityType parentType, Guid parentId, EntityType childType, Guid childId, EntityRelationType relationType)
        {
            ParentType = parentType;
            ParentId = parentId;
            ChildType = childType;
            ChildId = childId;
            RelationType = relationType;
        }

        public EntityType ParentType { get; private set; }
        public Guid ParentId { get; private set; }
        public EntityType ChildType { get; private set; }
        public Guid ChildId { get; private set; }
        public EntityRelationType RelationType { get; private set; }

        public override bool Equals(object obj) => obj is EntityRelation r && r.ParentType == ParentType && r.ParentId == ParentId
                                                   && r.ChildType == ChildType && r.ChildId == ChildId && r.RelationType == RelationType;

        public override int GetHashCode() => ParentId.GetHashCode() ^ ChildId.GetHashCode();
    }
}

namespace PELDEBEX.ServerCluster.CustomException
{
    public enum ErrorCode
    {
        Unknown,
        DuplicatedRecord,
        RecordNotFound
    }

    public class DatabaseException : Exception
    {
        public DatabaseException(ErrorCode errorCode, string message) : base(message)
        {
            ErrorCode = errorCode;
        }

        public ErrorCode ErrorCode { get; }
    }
}

namespace PELDEBEX.ServerCluster.Enum
{
    /// <summary>Module keys of the CRM modules the contact form hands work to.</summary>
    public static class Modules
    {
        public const string Contact = "Contact.Modules.ContactList";
        public const string Task = "Task.Modules.TaskEditor";
    }

    public enum MSWordTemplateType
    {
        Contact,
        Company
    }
}

namespace PELDEBEX.ServerCluster.Extension
{
    /// <summary>A contact's custom field values, keyed by the contact meta's Name.</summary>
    public class ContactExtension
    {
        public IDictionary<string, object> Extensions { get; set; } = new Dictionary<string, object>();
        public bool IsRemoved { get; set; }
    }
}

namespace PELDEBEX.ServerCluster.IM
{
    public class IMAccount
    {
        public EntityType EntityType { get; set; }
        public Guid EntityId { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string Skype { get; set; }
        public string LinkedIn { get; set; }
    }
}

namespace PELDEBEX.ServerCluster.MetaData
{
    public interface IEntityMeta
    {
        string Name { get; }
        string Caption { get; }
    }

    /// <summary>A contact custom field; Name is unique.</summary>
    public class ContactMeta : IEntityMeta
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
    }
}

namespace PELDEBEX.ServerCluster.Server
{
    public class ServerSetting
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
