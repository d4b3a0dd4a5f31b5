/*
 * Non-generic base for CtrlDetails that fixes UIElement's data type to ContactDetailData.
 */
using PELDEBEX.Client.Entity.ContactDetail;
using PELDEBEX.Client.Entity.EntityDetail;
using PELDEBEX.Library.ControlLibrary;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    public class CtrlDetailsBase : UIElement<ContactDetailData> { }
}
