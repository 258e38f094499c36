using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AspeClient.Tools
{
    /// <summary>
    /// Tab control modulů (pravý panel hlavního okna): před výběrem záložky se ptá
    /// OnPovolSelectZalozky, zda ji lze vybrat; myBackColor je barva plochy za záložkami.
    /// </summary>
    public class AspeBaseTabControl : TabControl, ContextHelp.IContextHelp
    {
        /// <summary>Vrátí false, když se záložka vybrat nesmí.</summary>
        public delegate bool PovolSelectZalozky(TabPage tp);

        public event PovolSelectZalozky OnPovolSelectZalozky;

        private Color _myBackColor = SystemColors.Control;

        public Color myBackColor
        {
            get { return _myBackColor; }
            set
            {
                _myBackColor = value;
                Invalidate();
            }
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            if (OnPovolSelectZalozky != null && e.Action == TabControlAction.Selecting && !OnPovolSelectZalozky(e.TabPage))
            {
                e.Cancel = true;
                return;
            }
            base.OnSelecting(e);
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            using (SolidBrush b = new SolidBrush(_myBackColor))
                pevent.Graphics.FillRectangle(b, ClientRectangle);
        }

        [Browsable(false)]
        public virtual string ContextHelpID
        {
            get { return GetType().FullName + "#" + (SelectedTab != null ? SelectedTab.Name : "0"); }
        }
    }
}
