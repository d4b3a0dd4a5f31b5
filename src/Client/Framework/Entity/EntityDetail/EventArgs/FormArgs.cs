using System;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    /// <summary>
    /// A new entity for the user UserId, under ParentEntity (the user itself, a company or a
    /// category).
    /// </summary>
    public class NewFormArgs : System.EventArgs
    {
        public Guid UserId { get; set; }

        public EntityItem ParentEntity { get; set; }
    }

    public class LoadFormArgs : System.EventArgs
    {
        public LoadFormArgs(Entity entity)
        {
            Entity = entity;
        }

        public Entity Entity { get; }
    }

    /// <summary>
    /// An unsaved contact made from incoming data; the phone number is parsed into its parts by
    /// the form.
    /// </summary>
    public class PopulateFormArgs : System.EventArgs
    {
        public PopulateFormArgs(string firstName, string lastName, string phoneNumber, string phoneLabel, bool isSupportSms,
            EntityType parentType, Guid parentId, UserItem currentUser)
        {
            FirstName = firstName;
            LastName = lastName;
            PhoneNumber = phoneNumber;
            PhoneLabel = phoneLabel;
            IsSupportSMS = isSupportSms;
            ParentEntity = new ParentItem(parentType, parentId);
            UserId = currentUser.Id;
        }

        public string FirstName { get; }
        public string LastName { get; }
        public string PhoneNumber { get; }
        public string PhoneLabel { get; }
        public bool IsSupportSMS { get; }
        public Guid UserId { get; }
        public EntityItem ParentEntity { get; }
        public string EmailAddress { get; set; }
        public string CompanyName { get; set; }

        private sealed class ParentItem : EntityItem
        {
            public ParentItem(EntityType entityType, Guid id) : base(entityType)
            {
                Id = id;
            }
        }
    }
}
