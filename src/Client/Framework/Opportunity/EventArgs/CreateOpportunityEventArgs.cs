/*
 * Event data for creating an opportunity: its name and the entities to link. Both are stored as
 * passed and are read-only afterwards.
 */
using System.Collections.Generic;

namespace PELDEBEX.Client.Framework.Opportunity.EventArgs
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    public class CreateOpportunityEventArgs : System.EventArgs
    {
        public CreateOpportunityEventArgs(string name, IList<Entity> links)
        {
            Name = name;
            Links = links;
        }

        public string Name { get; }

        public IList<Entity> Links { get; }
    }
}
