/*
 * Defines a UIElement over ContactDetailData that adds nothing beyond an empty parameterless
 * constructor.
 */
using PELDEBEX.Client.Entity.EntityDetail;

namespace PELDEBEX.Client.Entity.ContactDetail
{
    public class CtrlNameBase : UIElement<ContactDetailData>
    {
        public CtrlNameBase()
        {
        }
    }
}
