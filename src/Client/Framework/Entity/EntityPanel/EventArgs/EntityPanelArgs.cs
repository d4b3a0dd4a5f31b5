using System.Collections.Generic;

namespace PELDEBEX.Client.Framework.Entity.EntityPanel.EventArgs
{
    using Entity = PELDEBEX.ServerCluster.Object.Entity;

    /// <summary>
    /// The entities chosen in an entity editor and the name of a new one typed there (may be null).
    /// </summary>
    public class EntityPanelArgs : System.EventArgs
    {
        public EntityPanelArgs(IList<Entity> entities, string newName)
        {
            Entities = entities ?? new List<Entity>();
            NewName = newName;
        }

        public IList<Entity> Entities { get; }

        public string NewName { get; }
    }
}
