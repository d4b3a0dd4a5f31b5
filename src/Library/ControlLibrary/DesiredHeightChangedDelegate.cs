/*
 * Signature for reporting a sender's new desired height.
 */
namespace PELDEBEX.Library.ControlLibrary
{
    public delegate void DesiredHeightChangedDelegate(object sender, int height);
}
