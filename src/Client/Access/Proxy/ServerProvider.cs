using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.Client.Access.Proxy
{
    /// <summary>
    /// The server as the client sees it.
    /// </summary>
    public interface IClientImpl
    {
        IContactDB ContactDB { get; }
        ICompanyDB CompanyDB { get; }
        ICategoryDB CategoryDB { get; }
        IEntityRelationDB EntityRelationDB { get; }
        IContactMetaDB ContactMetaDB { get; }
        IServerSettingDB ServerSettingDB { get; }
        IMSWordTemplateDB MSWordTemplateDB { get; }
        IUserDB UserDB { get; }
    }

    /// <summary>
    /// The start sets Server once, before any form or cache is used.
    /// </summary>
    public static class ServerProvider
    {
        public static IClientImpl Server { get; set; }
    }
}
