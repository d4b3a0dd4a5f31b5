using System;
using System.Windows.Forms;

namespace PELDEBEX.Client.Framework
{
    public delegate System.EventArgs ActionHandler(string action, object sender, System.EventArgs e);

    /// <summary>
    /// A module of the client: created by its [Module] key through ModuleInfoCollection and driven
    /// through the actions it supports.
    /// </summary>
    public interface IModule : IDisposable
    {
        System.EventArgs PerformAction(string action, object sender, System.EventArgs args);

        DialogResult ShowUI(bool modal, Control owner, bool flag);
    }
}
