/*
 * Plain carrier for one contact's detail form: name parts, job title, homepage, photo, linked
 * business entities, flags, and lists of emails, phones, addresses and cards.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    public class ContactDetailData
    {
        public string Prefix;
        public string FirstName;
        public string MiddleName;
        public string LastName;
        public string JobTitle;
        public string Homepage;
        public PhotoLong Photo;
        public IList<PELDEBEX.ServerCluster.Object.Entity> BusinessEntities;
        public string NewCompanyName;
        /// <summary>
        /// CtrlDetails.Data's getter replaces these four list fields with the lists from its
        /// matching child editors.
        /// </summary>
        public IList<EmailAddress> Emails;
        public IList<PhoneNumber> Phones;
        public IList<PostAddress> Addresses;
        public IList<BusinessCardLong> Cards;
        public bool IfSystem;
        public DateTime Birthday { get; set; }
        public decimal Priority;
        public bool IsPurchased;
        public bool Prohibited;
    }
}
