/*
 * A DevExpress form that modules build on. Actions are looked up by name in a per-form handler
 * table. The form can be shown modal or modeless, and subclass cleanup runs once when the form is
 * disposed. Handlers exist only after the subclass has filled the table, so PerformAction before
 * that fails for every action.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELDEBEX.Client.Framework
{
    /// <summary>
    /// A form that is a module. Subclasses register their actions in RegisterHandlers, which they
    /// call themselves.
    /// </summary>
    public class BaseForm : XtraForm, IModule
    {
        private readonly Dictionary<string, ActionHandler> _handlers = new Dictionary<string, ActionHandler>();
        private bool _moduleDisposed;

        public virtual void RegisterHandlers()
        {
        }

        protected void AddSupportedAction(string action, ActionHandler handler, bool flag = false)
        {
            // Registering a name again replaces its earlier handler.
            _handlers[action] = handler;
        }

        protected void RemoveSupportedAction(string action)
        {
            // Removing an action that is not registered does nothing.
            _handlers.Remove(action);
        }

        public System.EventArgs PerformAction(string action, object sender, System.EventArgs args)
        {
            // An unregistered action throws KeyNotFoundException naming the form type and the
            // action. The handler's result is returned as is.
            if (!_handlers.TryGetValue(action, out ActionHandler handler))
            {
                throw new KeyNotFoundException("The module " + GetType().Name + " does not support the action '" + action + "'.");
            }
            return handler(action, sender, args);
        }

        public DialogResult ShowUI(bool modal, Control owner, bool flag)
        {
            if (modal)
            {
                return ShowDialog(owner);
            }
            // Modeless: Show returns at once, so the result is whatever DialogResult holds at that
            // moment.
            Show(owner);
            return DialogResult;
        }

        protected virtual void DisposeModule()
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The flag limits DisposeModule to one call even if Dispose runs again. It is skipped
            // when disposing is false.
            if (disposing && !_moduleDisposed)
            {
                _moduleDisposed = true;
                DisposeModule();
            }
            base.Dispose(disposing);
        }
    }
}
