/*
 * Sets up the shared pieces of every client user control in the constructor: an error provider and
 * tooltip owned by one components container, a help provider, and a HelpRequested handler.
 * ContextHelpID names the control for context help.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace AspeClient.Tools
{
    /// <summary>
    /// Bázová třída pro ovládací prvky klienta (protějšek AspeBaseForm): chybový poskytovatel,
    /// tooltip a nápověda pro odvozené prvky a identifikátor kontextové nápovědy.
    /// </summary>
    public class AspeBaseControl : UserControl, ContextHelp.IContextHelp
    {
        protected AspeErrorProvider errorProvider;
        public AspeToolTip toolTip;
        protected System.Windows.Forms.HelpProvider helpProvider;
        /// <summary>
        /// Owns errorProvider and toolTip, which are created with it, and is disposed in
        /// Dispose(bool).
        /// </summary>
        protected IContainer components;

        public AspeBaseControl()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider = new AspeErrorProvider(this.components);
            // helpProvider is not added to components, so Dispose does not dispose it.
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip = new AspeToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            // Error icons are placed relative to this control and never blink.
            this.errorProvider.ContainerControl = this;
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.HelpRequested += new HelpEventHandler(AspeBaseControl_HelpRequested);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public virtual string ContextHelpID
        {
            // Defaults to the full type name; derived controls may override it.
            get { return GetType().FullName; }
        }

        private void AspeBaseControl_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Marking the request handled stops it from being passed on to the parent control.
            hlpevent.Handled = true;
        }
    }
}
