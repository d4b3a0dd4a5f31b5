/*
 * Parses the command line and starts the client against a store file under the user's application
 * data folder. It then runs one command: open a new-contact or load-contact screen, open the
 * portfolio module for an id, or build a contact and populate it on a background thread. Start
 * runs before every command, because the commands use the main form and the container it sets up.
 * Invalid arguments print the usage and return 1, and successful runs return 0.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Contact;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Entity.EntityDetail.EventArgs;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Server;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.DependencyInjection;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    using Global = PELDEBEX.Client.Global.Global;

    /// <summary>
    /// The start: connects the server, the session and the module registry, then opens the screen
    /// the arguments name.
    /// </summary>
    public static class Program
    {
        private const string Usage = "usage: Program new [<parentId>] | load <contactId> | populate <firstName> <lastName> [<phone>] | portfolio <categoryId>";

        [STAThread]
        public static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : null;
            Guid id = Guid.Empty;
            // An id is required for load and portfolio, and for new only when a second argument is
            // given. For example, "new" alone is valid, "load" alone is not, and "populate A"
            // fails because populate needs two names.
            bool needsId = command == "load" || command == "portfolio" || command == "new" && args.Length > 1;
            bool known = command == "new" || needsId || command == "populate" && args.Length > 2;
            // An id that is present but cannot be parsed also prints the usage.
            if (!known || needsId && (args.Length < 2 || !Guid.TryParse(args[1], out id)))
            {
                return PrintUsage();
            }

            Start(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PELDEBEX", "store.xml"));
            switch (command)
            {
                case "new":
                    // Because ?? binds tighter than ?:, a given id is tried first as a company and
                    // then as a category. With no id, the current user is the parent.
                    EntityItem parent = id == Guid.Empty ? UserDB.CurrentUser() : (EntityItem)CompanyDB.CompanyFromCompanyId(id) ?? CategoryDB.CategoryFromCategoryId(id);
                    if (parent == null)
                    {
                        return PrintUsage();
                    }

                    Open(ModuleID.ContactManager.Detail, ActionConstants.New_Contact, new NewFormArgs { UserId = Global.LoginUserId, ParentEntity = parent });
                    return 0;
                case "load":
                    // An unknown contact id is rejected before any screen opens.
                    if (ContactDB.ContactFromContactId(id) == null)
                    {
                        return PrintUsage();
                    }

                    Open(ModuleID.ContactManager.Detail, ActionConstants.Load_Contact, new LoadFormArgs(new PELDEBEX.ServerCluster.Object.Entity(EntityType.Contact, id)));
                    return 0;
                case "portfolio":
                    Open("Entity.ContactDetail.Modules.FrmPortfolioContact", "LoadAction", new IdEventArgs(id));
                    return 0;
                case "populate":
                    var service = Container.Resolve<IContactEditService>();
                    var contact = service.CreateDefaultContactLong();
                    contact.Contact.FirstName = args[1];
                    contact.Contact.LastName = args[2];
                    if (args.Length > 3)
                    {
                        (string countryCode, string areaCode, string localNumber, string extension) = PhoneNumberUtil.Parse(args[3], Global.CurrentCountryCode);
                        // The parsed number becomes the contact's default phone.
                        contact.PhoneNumbers.Add(new PhoneNumber { CountryCode = countryCode, AreaCode = areaCode, LocalNumber = localNumber, Extension = extension, IsDefault = true });
                    }

                    // The service opens its dialog on the main form's thread, so it is called from
                    // another thread while this one runs the message loop.
                    Task.Run(() =>
                    {
                        var saved = service.PopulateContactLong(contact);
                        Console.WriteLine(saved == null ? "Cancelled" : "Populated contact: " + saved.Contact.Id);
                        // Posting ExitThread through the main form ends the message loop started
                        // below once the service returns, whether the contact was saved or
                        // cancelled.
                        Global.FrmMain.BeginInvoke(new Action(Application.ExitThread));
                    });
                    Application.Run();
                    return 0;
                default:
                    return PrintUsage();
            }
        }

        public static void Start(string storePath)
        {
            ServerProvider.Server = new ClientImpl(storePath);
            Global.Load();
            Global.FrmMain = new Form();
            // Reading Handle forces the main form's window handle to be created, which BeginInvoke
            // on that form requires.
            _ = Global.FrmMain.Handle;
            Container.RegisterAll(typeof(Program).Assembly);
        }

        private static int PrintUsage()
        {
            Console.WriteLine(Usage);
            // Exit code 1 marks any rejected input.
            return 1;
        }

        private static void Open(string moduleName, string action, EventArgs args)
        {
            // The module is disposed as soon as ShowUI returns.
            using (var module = ModuleInfoCollection.InstanceOf()[moduleName].CreateModule())
            {
                module.PerformAction(action, null, args);
                module.ShowUI(true, null, false);
            }
        }
    }
}
