/*
 * Provides the module's UI text and some UI wiring. GetString loads a named resource assembly on
 * its first call, keeps its ResourceManager for later calls, and turns literal escape pairs in the
 * stored text into control characters. The two Load handlers then give the XDC import and export
 * buttons new images, texts, tooltips and action strings. The resize handler refreshes the synchro
 * data only in one tab state. The interface block hands the module's panels and tab controls to
 * IAspeModul. UzelRozvazaniRealizace holds a tree node's type, level and tree code, built either
 * from values or from a TreeNode's Tag.
 */
#region using
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.modulRealizace.Misc;
using AspeClient.modulRealizace.Dodatky;
using AspeSdilene.Enums;
#endregion

namespace AspeClient.modulRealizace.Controls
{
    public class StringResource
    {
        private const string DLLname = "AspeClientResource";
        /// <summary>
        /// Stays null until the first GetString call, which creates it; every later call reuses it.
        /// </summary>
        private static ResourceManager rm = null;
        /// <summary>
        /// Vraci vyvediny string z *.resx
        /// </summary>
        public static string GetString(string name)
        {
            if (rm == null)
            {
                // If loading throws, the exception reaches the caller and rm stays null, so the
                // next call tries again.
                Assembly A = Assembly.Load(DLLname);
                rm = new ResourceManager("AspeClientResource.modulRealizace", A);
            }
            // The "as" cast gives null for a missing key or a non-string resource, and that null
            // is returned unchanged.
            string s = rm.GetObject(name) as string;
            if (s != null)
            {
                // Turns the two characters backslash and n into a real newline, so a stored "A\nB"
                // comes back as "A", a line break, then "B"; \r and \t are handled the same way.
                s = s.Replace("\\n", "\n");
                s = s.Replace("\\r", "\r");
                s = s.Replace("\\t", "\t");
            }
            return s;
        }

        /// <summary>
        /// Gives the same result as GetString under a second name.
        /// </summary>
        public static string VratString(string name)
        {
            return GetString(name);
        }
    }

    public partial class modulRealizaceControl : AspeControl, IAspeModul, IVyber
    {
        #region delegate
        public delegate void NastavButtonPanelyEventHandler(object sender);
        /// <summary>
        /// Změna filtru stromu čerpání (událost FiltChange)
        /// </summary>
        public delegate void FiltValueChangeEventHandler();
        #endregion

        /// <summary>
        /// Only when ModulASPESpravce.SELDARO is set does the import button get the XDC image,
        /// texts and action; otherwise it keeps its designer settings.
        /// </summary>
        private void buttonPanel6_Load(object sender, EventArgs e)
        {
            if (ModulASPESpravce.SELDARO)
            {
                menuButtonImpFaXC4.Image = Properties.Resources.XDC;
                menuButtonImpFaXC4.Text = StringResource.GetString("strXDCImpFAText");
                toolTip.SetToolTipTitle(menuButtonImpFaXC4, StringResource.GetString("strXDCImpFA"));
                toolTip.SetToolTip(menuButtonImpFaXC4, StringResource.GetString("strXDCImpToolTipFA"));
                menuButtonImpFaXC4.Tag = "import_faktur8XDC";
                menuButtonImpFaXC4.ToolBarButtonAkce = "import_faktur8XDC";
            }
        }

        /// <summary>
        /// Export version of buttonPanel6_Load: the same flag check, but with export texts and the
        /// export action string.
        /// </summary>
        private void buttonPanel7_Load(object sender, EventArgs e)
        {
            if (ModulASPESpravce.SELDARO)
            {
                menuButtonExpFaXC4.Image = Properties.Resources.XDC;
                menuButtonExpFaXC4.Text = StringResource.GetString("strXDCExpFAText");
                toolTip.SetToolTipTitle(menuButtonExpFaXC4, StringResource.GetString("strXDCExpFA"));
                toolTip.SetToolTip(menuButtonExpFaXC4, StringResource.GetString("strXDCExpToolTipFA"));
                menuButtonExpFaXC4.Tag = "export_faktur8XDC";
                menuButtonExpFaXC4.ToolBarButtonAkce = "export_faktur8XDC";
            }
        }

        private void tabPageSynchroSeznamGrid_Resize(object sender, EventArgs e)
        {

            // The synchro data is rebuilt only when the drawing tree tab is on the left, a Synchro
            // object exists and the synchro grid is the main tab shown; other resizes do nothing.
            if (tcLevy.SelectedTab == tabPageCerpani)
            {
                if (stromCerpani1.Synchro != null && TabControlHlavni.SelectedTab == tabPageSynchroSeznamGrid)
                {
                    stromCerpani1.NastavSynchroData();
                }
            }

        }
        #region IAspeModul Members


        /// <summary>
        /// Explicit interface members pass straight through to the class's own members of the same
        /// name.
        /// </summary>
        Panel IAspeModul.ZalozkaVlevo
        {
            get
            {
                return ZalozkaVlevo;
            }
        }

        TabPage[] IAspeModul.ZalozkyVpravo
        {
            get
            {
                return ZalozkyVpravo;
            }
        }

        AspeBaseTabControl IAspeModul.PravyTabControl
        {
            get
            {
                return PravyTabControl;
            }
        }

        AspeBaseTabControl IAspeModul.TabControlHlavni
        {
            get { return TabControlHlavni; }
            // The setter replaces the class's own TabControlHlavni, so callers using the interface
            // and the class see the same control.
            set { TabControlHlavni = value; }
        }
        #endregion
    }

    public struct UzelRozvazaniRealizace
    {
        public TYP_UZLU typ_uzlu;

        public int level;

        public int kodRstrom;

        public UzelRozvazaniRealizace(TYP_UZLU typ_uzlu, int level)
        {
            this.typ_uzlu = typ_uzlu;
            this.level = level;
            // -1 marks a node that has no tree code.
            kodRstrom = -1;
        }

        public UzelRozvazaniRealizace(TreeNode node)
        {
            level = node.Level;
            // The Tag must be a NODEDATA or a Znacka; a null Tag or any other type makes this cast
            // throw.
            if (node.Tag is NODEDATA)
            {
                NODEDATA dat = (NODEDATA)node.Tag;
                typ_uzlu = dat.TypDatUzlu;
                kodRstrom = dat.KodRStrom;
            }
            else
            {
                Znacka znacka = (Znacka)node.Tag;
                typ_uzlu = znacka._Typ;
                kodRstrom = znacka._KodRStrom;
            }
        }

        /// <summary>
        /// Builds a level-0 UzelNod that carries only the given code.
        /// </summary>
        public UzelRozvazaniRealizace(int kod)
        {
            level = 0;
            typ_uzlu = TYP_UZLU.UzelNod;
            kodRstrom = kod;
        }

        public UzelRozvazaniRealizace(TYP_UZLU typ_uzlu, int level, int kod)
        {
            this.typ_uzlu = typ_uzlu;
            this.level = level;
            kodRstrom = kod;
        }
    }
}
