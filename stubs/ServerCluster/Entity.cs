// Stand-in for the CRM server's data contract: contacts, companies, categories, users, templates.
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Enum;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.ServerCluster.Entity
{
    public class Contact
    {
        public Guid Id { get; set; }
        public Guid OwnerId { get; set; }
        public string Prefix { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string JobTitle { get; set; }
        public string Homepage { get; set; }
        public decimal Priority { get; set; }
        public bool IsPurchased { get; set; }
        public bool Prohibited { get; set; }
        /// <summary>default(DateTime) means no birthday.</summary>
        public DateTime Birthday { get; set; }
        public string Comment { get; set; }
        /// <summary>A system contact belongs to the CRM itself; its categories are not edited.</summary>
        public bool IfSystem { get; set; }

        public override string ToString() => string.Join(" ", new[] { FirstName, MiddleName, LastName }.Where(s => !string.IsNullOrWhiteSpace(s)));
    }

    /// <summary>
    /// A contact with everything that belongs to it. The lists exist from the start, except
    /// BusinessEntities, which Read always fills (the contact's Glue relations).
    /// </summary>
    public class ContactLong
    {
        public Contact Contact { get; set; }
        public Object.Entity OwnerEntity { get; set; }
        public IList<Object.Entity> BusinessEntities { get; set; }
        public IList<EmailAddress> EmailAddresses { get; set; } = new List<EmailAddress>();
        public IList<PhoneNumber> PhoneNumbers { get; set; } = new List<PhoneNumber>();
        public IList<PostAddress> PostAddresses { get; set; } = new List<PostAddress>();
        public IList<BusinessCardLong> BusinessCards { get; set; } = new List<BusinessCardLong>();
        public IList<PhotoLong> Photos { get; set; } = new List<PhotoLong>();
        public IList<ContactMeta> ContactMetas { get; set; } = new List<ContactMeta>();
        public ContactExtension Extension { get; set; }
        public IMAccount IMAccount { get; set; }
    }

    public class Company
    {
        public Guid Id { get; set; }
        public string CompanyName { get; set; }
        public Guid OwnerId { get; set; }
    }

    public class CompanyLong
    {
        public Company Company { get; set; }
        public Object.Entity OwnerEntity { get; set; }
        public PostAddress PostAddress { get; set; }
    }

    /// <summary>ParentId is Guid.Empty only for the root, "All categories".</summary>
    public class Category
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid ParentId { get; set; }
    }

    public class User
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class MSWordTemplateLong
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public MSWordTemplateType TemplateType { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>Letter text with {Property} placeholders.</summary>
        public string Body { get; set; }
    }

    /// <summary>A row of a portfolio's contact list (a category's).</summary>
    public class PortfolioContact
    {
        public Guid CategoryId { get; set; }
        public string Abbreviation { get; set; }
        public string PortfolioNo { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string ofcFax { get; set; }
        public string ofcPhone { get; set; }
        public string DefaultEmail { get; set; }
        public bool ContactWithWAS { get; set; }
        public string PortfolioEmail { get; set; }
        public string Dept { get; set; }
        public string WorkingTitle { get; set; }
        public int IsDefault { get; set; }
    }
}
