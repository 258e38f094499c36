using Crownwood.Magic.Controls;
using System.Windows.Forms;
using System.Drawing.Design;
using AspeClient.Tools.ContextHelp;
using TabControl = Crownwood.Magic.Controls.TabControl;
using TabPage = Crownwood.Magic.Controls.TabPage;

namespace AspeClient.Tools
{
    /// <summary>
    /// Třída která obaluje tab control od tříd crownwood
    /// a má nějakou základní funkcionalitu navíc
    /// </summary>
    public class TabControlCrown : TabControl, IContextHelp
    {
        /// <summary>
        /// Returning false stops the mouse click that would select the given tab.
        /// </summary>
        public delegate bool PovolSelectZalozky( TabPage tp );

        /// <summary>
        /// virtualní událost
        /// </summary>
        public event PovolSelectZalozky OnPovolSelectZalozky;

        public TabControlCrown() : base() { }
        
        #region IContextHelp Members

        protected override void OnMouseDown( MouseEventArgs e )
        {
            // The page under the cursor may be null when the click misses every tab. The null is
            // still passed to the handler.
            TabPage tp = base.TabPageFromPoint( new System.Drawing.Point( e.X, e.Y ) );
            if ( PovolSelectZalozkyFce(tp) == true )
            {
                // Skipping the base call swallows the click, so the tab is not selected. Selection
                // by keyboard or code does not go through this check.
                base.OnMouseDown( e );
            }
        }
        
        /// <summary>
        /// Virtualní funkce, která rozhoduje zda vybíraná záložka je povolena
        /// </summary>
        /// <param name="tp">záložka která se má vybrat</param>
        /// <returns>True - povolena, False - nepovolena</returns>
        public virtual bool PovolSelectZalozkyFce(TabPage tp)
        {
            // With no handler attached, every tab can be selected.
            if( OnPovolSelectZalozky == null ) return true;
            
            // With several subscribers, only the last handler's return value counts.
            return OnPovolSelectZalozky( tp );
        }

        public virtual string ContextHelpID
        {
            // The ID has the form "Full.Type.Name#PageName". With no selected tab this throws
            // NullReferenceException.
            get { return GetType().FullName + "#" + SelectedTab.Name; }
        }

        #endregion
    }
}
