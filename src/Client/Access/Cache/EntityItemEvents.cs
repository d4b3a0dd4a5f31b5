using PELDEBEX.Client.Framework.Business;

namespace PELDEBEX.Client.Access.Cache
{
    public delegate void UpdateEntityItemEventHandler(object sender, IEntityItem item);

    public delegate void RemoveEntityItemEventHandler(object sender, IEntityItem oldItem, IEntityItem newItem);

    /// <summary>
    /// Raised by the caches after an insert, update or delete, with the sender given to that
    /// write, on the thread that wrote.
    /// </summary>
    public static class EntityItemEvents
    {
        public static event UpdateEntityItemEventHandler UpdateEntityItem;
        public static event RemoveEntityItemEventHandler RemoveEntityItem;

        internal static void OnUpdateEntityItem(object sender, IEntityItem item)
        {
            UpdateEntityItem?.Invoke(sender, item);
        }

        internal static void OnRemoveEntityItem(object sender, IEntityItem oldItem, IEntityItem newItem)
        {
            RemoveEntityItem?.Invoke(sender, oldItem, newItem);
        }
    }
}
