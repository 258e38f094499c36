/*
 * Shows a tree of items built for the given element inside a docked panel and turns the tree's
 * selection into report parameters. PovolTisk reads the tree's parameter table into the
 * parametryTab field and allows printing only when 1 to 32 ids are selected. DejParametry copies
 * that selection into a new "Parametry" table together with its count. TextChyby chooses a message
 * key from the same count. The field is filled only in PovolTisk, so PovolTisk must run before
 * DejParametry or TextChyby.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using AspeServer.Interface;

using AspeServer.Interface;
using AspeSdilene;

namespace AspeClient.SdileneCtrls
{
    /// <summary>
    /// Položky Skladebního kusovníku pro sestavu rozpočet
    /// </summary>
    /// <remarks>
    /// Maximální počet položek je 32
    /// </remarks>
    [Modify("AB", "22.11.2004", TypUpravy.Zmena,
        Popis = "muze byt vraceni 1-16 polozek PKV")]
    public class ItemsKVControl : System.Windows.Forms.UserControl, IParametrySestavy
    {
        #region Promene
        ucObecnyStromKV strom;
        /// <summary>
        /// Holds the table from the last PovolTisk call. Row 0, column Zvoleno, is read as an int[]
        /// of selected ids by NaplnTabulku, PovolTisk and TextChyby.
        /// </summary>
        DataTable parametryTab;
        Panel panel1;
        Label cislo_sestavy;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Assigned in the constructor from the prvek parameter of
        /// the same name.
        /// </summary>
        IPrvek prvek;
        #endregion

        #region Inicializace

        public ItemsKVControl(IPrvek prvek)
        {
            InitializeComponent();
            this.prvek = prvek;

            // MyInit builds the tree only when GetService finds no IDesignerHost. prvek is stored
            // first, so VratPrvek returns it either way.
            if (this.GetService(typeof(System.ComponentModel.Design.IDesignerHost)) == null)
            {
                MyInit(prvek);
            }
        }

        #endregion

        #region IParametrySestavy Members

        public System.Windows.Forms.Control GetOptionalTab()
        {
            return null;
        }

        public IPrvek VratPrvek
        {
            get
            {
                return prvek;
            }
        }
        #endregion

        private void MyInit(IPrvek prvek)
        {
            // The tree is kept in a field so that PovolTisk can ask it for its parameters later.
            strom = new ucObecnyStromKV(prvek, true, 0x2, 0);//lze vybirat i nad uzly
            Control UserControl = strom;

            // The panel is cleared before the tree is added, so the tree is its only child and
            // fills it.
            panel1.Controls.Clear();
            if (UserControl != null)
            {
                panel1.Controls.Add(UserControl);
                UserControl.Location = new Point(0, 0);
                UserControl.Dock = DockStyle.Fill;
            }
        }

        #region Destroy
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                if (components != null) 
                {
                    components.Dispose();
                }
      
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AspeClient.SdileneCtrls.ItemsKVControl));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cislo_sestavy = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cislo_sestavy
            // 
            resources.ApplyResources(this.cislo_sestavy, "cislo_sestavy");
            this.cislo_sestavy.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(0)), ((System.Byte)(0)));
            this.cislo_sestavy.Name = "cislo_sestavy";
            // 
            // ItemsKVControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.cislo_sestavy);
            this.Controls.Add(this.panel1);
            this.Name = "ItemsKVControl";
            this.ResumeLayout(false);

        }
        #endregion

        public DataTable DejParametry()
        {
            return NaplnTabulku();
        }

        private DataTable NaplnTabulku()
        {
            DataTable parametryTab;
            DataRow radek_parametry;

            parametryTab = new DataTable("Parametry");
            parametryTab.Columns.Add("Zvoleno", typeof(int[]));
            parametryTab.Columns.Add("Pocet", typeof(int));// pocet polozek

            radek_parametry = parametryTab.NewRow();
            radek_parametry["Zvoleno"] = this.parametryTab.Rows[0]["Zvoleno"];
            // Pocet is the array length, for example a Zvoleno of {5, 9, 12} gives 3. If the array
            // is null, the cast to int[] succeeds but reading Length throws.
            radek_parametry["Pocet"] = ((int[])this.parametryTab.Rows[0]["Zvoleno"]).Length;

            parametryTab.Rows.Add(radek_parametry);
            return parametryTab;
        }

        public bool PovolTisk()
        {

            // The field is replaced on every call, so the later calls see the selection as it was
            // when PovolTisk last ran.
            parametryTab = strom.DejParametry();

            // For example, 0 ids or 40 ids returns false, while 1 or 32 ids returns true.
            if (((int[])this.parametryTab.Rows[0]["Zvoleno"]).Length == 0 ||
                ((int[])this.parametryTab.Rows[0]["Zvoleno"]).Length > 32)
            {
                return false;
            }

            return true;
        }

        public string TextChyby
        {
            get 
            {
                // For example, 20 ids gives "strMocPKV", and 0 ids gives "strZadnyPKV".
                if (((int[])this.parametryTab.Rows[0]["Zvoleno"]).Length > 16)
                {
                    return "strMocPKV";
                }
                else
                {
                    return "strZadnyPKV";
                }
            }
        }

    }
}
