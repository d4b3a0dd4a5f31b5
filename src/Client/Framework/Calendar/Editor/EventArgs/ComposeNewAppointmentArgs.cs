/*
 * Carries a subject and the entities to link when a new appointment is composed. Both are stored
 * exactly as passed, null included, and cannot be replaced afterwards.
 */
using System.Collections.Generic;

namespace PELDEBEX.Client.Framework.Calendar.Editor.EventArgs
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    public class ComposeNewAppointmentArgs : System.EventArgs
    {
        public ComposeNewAppointmentArgs(string subject, IList<Entity> links)
        {
            Subject = subject;
            Links = links;
        }

        public string Subject { get; }

        public IList<Entity> Links { get; }
    }
}
