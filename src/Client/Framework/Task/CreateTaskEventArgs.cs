/*
 * Event data for creating a task with a subject and entities to link. Values are stored as given,
 * with no null checks.
 */
using System.Collections.Generic;

namespace PELDEBEX.Client.Framework.Task
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    public class CreateTaskEventArgs : System.EventArgs
    {
        public CreateTaskEventArgs(string subject, IList<Entity> links)
        {
            Subject = subject;
            Links = links;
        }

        public string Subject { get; }

        public IList<Entity> Links { get; }
    }
}
