/*
 * Builds contact records for editing. CreateDefaultContactLong returns a blank contact owned by
 * the logged-in user. PopulateContactLong opens the contact-manager detail module, pre-filled from
 * an existing contact's name and first phone, and waits for the user to close it. It then rereads
 * the resulting contact from the server. The dialog reports its outcome through values on
 * Global.Global, which the method reads and then resets.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Contact;
using PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs;
using PELDEBEX.Client.Global;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Entity;
using EntityType = PELDEBEX.ServerCluster.Object.EntityType;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    public class ContactEditService : IContactEditService
    {
        public ContactLong CreateDefaultContactLong()
        {
            ContactLong contactLong = new ContactLong();
            // Both the contact and its owner entity are tied to the current login user id.
            contactLong.Contact = new Contact { OwnerId = Global.Global.LoginUserId, Homepage = "http://www." };
            contactLong.OwnerEntity = new PELDEBEX.ServerCluster.Object.Entity(EntityType.Personal, Global.Global.LoginUserId);

            return contactLong;
        }

        public ContactLong PopulateContactLong(ContactLong contactLong)
        {
            // Only the first phone number is passed on; with no numbers, number and label go
            // through as null and SMS support as false.
            var phoneNumber = contactLong.PhoneNumbers.FirstOrDefault();
            bool supportSms = phoneNumber?.IsSupportSMS ?? false;

            var args = new PopulateFormArgs(contactLong.Contact.FirstName, contactLong.Contact.LastName, phoneNumber?.FullNumber, phoneNumber?.Label, supportSms, EntityType.Group, Global.Global.LoginUserId,
                UserDB.CurrentUser());
            // The dialog runs, and is disposed, on the main form's thread through Invoke, because
            // this method may be called from another thread.
            var module = ModuleInfoCollection.InstanceOf()[ModuleID.ContactManager.Detail].CreateModule(false);
            module.PerformAction(ModuleID.ContactEditService.PopulateFromGroup, this, args);
            var result = (DialogResult)Global.Global.FrmMain.Invoke(new Func<bool, Control, bool, DialogResult>(module.ShowUI), true, null, true);
            Global.Global.FrmMain.Invoke(new Action(module.Dispose));
            // On any result other than OK, null is returned and the populated globals are left as
            // they are.
            if (result != DialogResult.OK)
            {
                return null;
            }

            // The dialog leaves the contact's id in PopulatedContactId; the three values are reset
            // so that a later populate does not see this one's results.
            Guid contactId = Global.Global.PopulatedContactId;
            Global.Global.PopulatedContactId = Guid.Empty;
            Global.Global.PopulatedCompanyId = Guid.Empty;
            Global.Global.PopulatedAction = ActionType.Add;

            // A fresh copy is read from the server; the argument itself is not returned.
            return ServerProvider.Server.ContactDB.Read(contactId);
        }
    }
}
