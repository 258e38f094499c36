/*
 * Adds a Skupiny toolbar command to the SKP page, handled by overriding CommandMethod.
 */
using System;
using System.Windows.Forms;

namespace AspeClient.modulCiselniky.pgs
{
    /// <summary>
    /// Tlačítko skupin číselníku SKP: otevře seznam skupin SKP (frmCisSKPSeznam) pro aktuální větu.
    /// Stránka ho ukáže při načtení (pgsCisSKP_Load).
    /// </summary>
    public partial class pgsCisSKP
    {
        private ToolBarButton _tlbSkupiny;

        private ToolBarButton tlbSkupiny
        {
            get
            {
                // Created and added to toolBarCisBs on the first read only; later reads return the
                // same button, so it is never added twice.
                if (this._tlbSkupiny == null)
                {
                    this._tlbSkupiny = new ToolBarButton();
                    this._tlbSkupiny.Name = "tlbSkupiny";
                    this._tlbSkupiny.Tag = "skupiny";
                    this._tlbSkupiny.Text = "Skupiny";
                    this._tlbSkupiny.ToolTipText = "Skupiny";
                    this.toolBarCisBs.Buttons.Add(this._tlbSkupiny);
                }
                return this._tlbSkupiny;
            }
        }

        protected override void CommandMethod(object sender, string cmd)
        {
            // Handles only "skupiny", the button's Tag value; any other command goes to the base
            // handler unchanged.
            if (cmd != "skupiny")
            {
                base.CommandMethod(sender, cmd);
                return;
            }
            // The dialog is disposed once it closes; its result is not read.
            using (frmCisSKPSeznam frm = new frmCisSKPSeznam(this.KodVety))
            {
                frm.ShowDialog(this);
            }
        }
    }
}
