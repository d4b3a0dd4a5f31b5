// Stand-in for the CRM server's data contract: a contact's e-mails, phones, addresses, cards and photo.
using System;
using System.Linq;

namespace PELDEBEX.ServerCluster.Property
{
    public class EmailAddress
    {
        public Guid Id { get; set; }
        public string Email { get; set; }
        public bool IsDefault { get; set; }
        public string Label { get; set; }
    }

    public class PhoneNumber
    {
        public Guid Id { get; set; }
        public string CountryCode { get; set; }
        public string AreaCode { get; set; }
        public string LocalNumber { get; set; }
        public string Extension { get; set; }
        public bool IsDefault { get; set; }
        public bool IsSupportSMS { get; set; }
        public string Label { get; set; }

        /// <summary>"+CC (AREA) LOCAL xEXT", leaving out the empty parts.</summary>
        public string FullNumber => string.Join(" ", new[]
        {
            string.IsNullOrEmpty(CountryCode) ? null : "+" + CountryCode,
            string.IsNullOrEmpty(AreaCode) ? null : "(" + AreaCode + ")",
            LocalNumber,
            string.IsNullOrEmpty(Extension) ? null : "x" + Extension
        }.Where(s => !string.IsNullOrEmpty(s)));
    }

    public class PostAddress
    {
        public Guid Id { get; set; }
        public string Street { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public bool IsDefault { get; set; }
        public string Label { get; set; }

        public PostAddress Clone() => (PostAddress)MemberwiseClone();
    }

    public class BusinessCardLong
    {
        public Guid Id { get; set; }
        public string Label { get; set; }
        public byte[] Image { get; set; }
        public bool IsDefault { get; set; }
    }

    public class PhotoLong
    {
        public Guid Id { get; set; }
        public byte[] Image { get; set; }
    }
}
