/*
 * Event data for creating an entity with a subject and entity links. Both are stored as given,
 * without checks, and are read-only afterwards.
 */
using System.Collections.Generic;

namespace PELDEBEX.Client.Framework.Common
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    public class CreateEntityEventArgs : System.EventArgs
    {
        public CreateEntityEventArgs(string subject, IList<Entity> links)
        {
            Subject = subject;
            Links = links;
        }

        public string Subject { get; }

        public IList<Entity> Links { get; }
    }
}
