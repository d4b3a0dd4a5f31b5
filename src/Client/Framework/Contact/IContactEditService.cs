using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.Client.Framework.Contact
{
    /// <summary>
    /// Lets other modules open the contact form pre-filled.
    /// </summary>
    public interface IContactEditService
    {
        ContactLong CreateDefaultContactLong();

        ContactLong PopulateContactLong(ContactLong contactLong);
    }
}
