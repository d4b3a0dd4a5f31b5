// Stand-in for the CRM modules the contact form hands work to (contact list, task, e-mail, appointment, opportunity and note editors): each prints what it received.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Calendar.Editor.EventArgs;
using PELDEBEX.Client.Framework.Common;
using PELDEBEX.Client.Framework.Email.Editor.EventArgs;
using PELDEBEX.Client.Framework.Main.BusinessPanel.EventArgs;
using PELDEBEX.Client.Framework.Opportunity.EventArgs;
using PELDEBEX.Client.Framework.Task;
using PELDEBEX.ServerCluster.Enum;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.StandIns
{
    /// <summary>
    /// Prints "[module key] action: what the args carry" for every action.
    /// </summary>
    public abstract class CrmModule : IModule
    {
        public System.EventArgs PerformAction(string action, object sender, System.EventArgs args)
        {
            Console.WriteLine("[" + GetType().GetCustomAttribute<ModuleAttribute>().Name + "] " + action + ": " + Describe(args));
            return System.EventArgs.Empty;
        }

        public DialogResult ShowUI(bool modal, Control owner, bool flag)
        {
            return DialogResult.OK;
        }

        public void Dispose()
        {
        }

        private static string Describe(System.EventArgs args)
        {
            switch (args)
            {
                case ComposeNewEmailEventArgs e:
                    return "to " + string.Join(", ", e.Recipients.Select(r => r.Name + " <" + r.Address + ">"));
                case ComposeNewAppointmentArgs a:
                    return Describe(a.Subject, a.Links);
                case CreateOpportunityEventArgs o:
                    return Describe(o.Name, o.Links);
                case CreateTaskEventArgs t:
                    return Describe(t.Subject, t.Links);
                case CreateEntityEventArgs n:
                    return Describe(n.Subject, n.Links);
                case SelectItemsArgs s:
                    return s.EntityType + " " + string.Join(", ", s.Items.Select(i => i.EntityType + ":" + i.Id));
                default:
                    return args?.GetType().Name;
            }
        }

        private static string Describe(string subject, IList<Entity> links)
        {
            return "\"" + subject + "\", linked to " + string.Join(", ", links.Select(l => l.EntityType + ":" + l.Id));
        }
    }

    [Module(Modules.Contact)]
    public sealed class ContactListModule : CrmModule
    {
    }

    [Module(Modules.Task)]
    public sealed class TaskEditorModule : CrmModule
    {
    }

    [Module(ActionConstants.Compose_New_Email)]
    public sealed class EmailEditorModule : CrmModule
    {
    }

    [Module(ActionConstants.Compose_New_Appointment)]
    public sealed class AppointmentEditorModule : CrmModule
    {
    }

    [Module(ActionConstants.Create_New_Opportunity)]
    public sealed class OpportunityEditorModule : CrmModule
    {
    }

    [Module(ActionConstants.Create_New_Note)]
    public sealed class NoteEditorModule : CrmModule
    {
    }
}
