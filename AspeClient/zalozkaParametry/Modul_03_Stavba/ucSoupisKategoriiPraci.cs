using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using AspeClient.Tools;
using C1.Win.C1FlexGrid;
using System.Drawing.Drawing2D;
using AspeServer.Interface;

namespace AspeClient.zalozkaParametry.Modul_03_Stavba
{
    public partial class ucSoupisKategoriiPraci : UserControl, AspeClient.SdileneCtrls.IParametrySestavy
    {
        int x_cislo_sestavy = 0;
        AspeServer.Interface.IVarianta @var;
        int kodRStrom;
        TreeNode SelectTN;
        ImageList ImageList;
        DataSet dsObj; //pomocná datová sada - promněná používána ve více funkcích
        AspeServer.Interface.IPrvek prvek;
        ucOblastTisku oblastTisku;
        int[] kodObj;
        DataTable dt; //pomocná datová tabule - promněná používána ve více funkcích, naplňuje se v různých situacích s různým obsahem
        string cislo_sestavy = "";
        DataSet dsTemp;
        DataSet dsTemp2;
        bool _afterCheckBloked = false;
        DataTable dtObjekty = null;

        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbSoupisKatPrace;
        private AspeClient.SdileneCtrls.Expander.AspePanel asPanelTypSestavy;
        private AspeClient.SdileneCtrls.TextBoxs.AspeRadioButton rbRekapitKategorii;
        private AspeClient.SdileneCtrls.TextBoxs.AspeCheckBox chVcRekapit;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox3;
        private AspeClient.SdileneCtrls.MT.TreeViewCheck treeViewCheck1;
        private System.Windows.Forms.Label cisloSestavy;


        /// <summary>
        /// Soupis a rekapitulace kategorií prací (3.17.1/3.17.2): strom objektů varianty, nad jejímž prvkem
        /// se tiskne; uzel prvku je předem zaškrtnut (i s podřízenými).
        /// </summary>
        public ucSoupisKategoriiPraci(AspeServer.Interface.IPrvek _prvek)
        {
            InitializeComponent();
            prvek = _prvek;
            if (_prvek is IRstrom)
                kodRStrom = ((IRstrom)_prvek).KodRStrom;
            IPrvek prv = _prvek;
            while (prv != null && !(prv is IVarianta))
                prv = prv.Parent;
            @var = prv as IVarianta;
            NAstavCisloSestavy();
            if (@var != null)
            {
                NaplnImageList();
                treeViewCheck1.ImageList = ImageList;
                dsObj = @var.VratObjStrukturu();
                vytvorStrom(null, @var.KodRStrom);
                if (SelectTN != null)
                {
                    treeViewCheck1.SelectedNode = SelectTN;
                    SelectTN.Checked = true;
                }
            }
        }


        /// <summary>
        /// Funkce rekurzivně projde veškerá data v tabulce RStrom a vloží je do stromu
        /// </summary>
        /// <param name="nodeParent">Aktuálně zpracovávaný uzel. Než zavoláme funkci, kterou je kód kořene stromu nastavíme jako null</param>
        /// <param name="kPredch">Parametr kód předchůdce se používá pro nalezení všech svých potomků</param>
        private void vytvorStrom(TreeNode nodeParent, int kPredch)
        {
            TreeNodeCollection Nodecol = treeViewCheck1.Nodes;
            if (nodeParent != null)
            {
                Nodecol = nodeParent.Nodes; //Pokud právě nezpracováváme kořen, nastavíme si aktuální uzel
            }
            //Projdeme veškeré prvky v tabulce, které mají daného předchůdce, a seřadíme je dle znaky (tedy seřazení na stejné úrovni) 
            foreach (DataRow dr in dsObj.Tables[0].Select("k_predch = " + kPredch, "znacka ASC"))
            {
                int k_typ = Convert.ToInt32(dr["k_typ_uzlu"]);  //k_typ_uzlu u tabule RStrom určuje, zda jde o rozpočet (14), objekt (12), díl(11) atd 
                switch (k_typ)
                {
                    case 11: //Vytvoření uzlu pro řetěžce, zpracování jeho potomků
                        TreeNode tn = Nodecol.Add(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
                        // Remembers the node whose code equals kodRStrom, so SelectTN stays null
                        // when no row matches.
                        if (kodRStrom == (int)dr["kod"])
                        {
                            SelectTN = tn;
                        }
                        // The image index is the node type code itself, so it points to the image
                        // at that position in the list.
                        tn.ImageIndex = 11;
                        tn.SelectedImageIndex = 11;
                        tn.Tag = dr;
                        vytvorStrom(tn, (int)dr["kod"]);
                        break;
                    case 12: //Vytvoření uzlu pro díly, zpracování jeho potomků
                        TreeNode tn2 = Nodecol.Add(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
                        if (kodRStrom == (int)dr["kod"])
                        {
                            SelectTN = tn2;
                        }
                        tn2.ImageIndex = 12;
                        tn2.SelectedImageIndex = 12;
                        tn2.Tag = dr;
                        vytvorStrom(tn2, (int)dr["kod"]);
                        break;
                    case 14: //Vytvoření uzlu pro rozpočty, zpracování jeho potomků
                        TreeNode tn3 = Nodecol.Add(dr["znacka"].ToString().Trim() + " - " + dr["nazev"].ToString().Trim());
                        if (kodRStrom == (int)dr["kod"])
                        {
                            SelectTN = tn3;
                        }
                        tn3.ImageIndex = 14;
                        tn3.SelectedImageIndex = 14;
                        tn3.Tag = dr;
                        vytvorStrom(tn3, (int)dr["kod"]);
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Naplní ImageList podle kódu prvku v systému
        /// </summary>
        private void NaplnImageList()
        {
            ImageList LokalListIkon = new ImageList(); //vytvoříme novou promnou, která se po dokončení naplní do imageListu,
            //to se udělá z důvodu, že občas pokud se naplňujou 2 treevievy dohromady, tak je vypsán TreeView s prvky z předešlého TreeView
            foreach (int typUzlu in @var.VratPoleTypuRStromu())
            {
                try
                {
                    Bitmap im = (Bitmap)SdileneObjekty.VratImage(@var.KodIkonyPodleTypuUzlu(typUzlu)); //zkusíme načíst image
                    // Icons that fail to load or come back null are left out, so list positions
                    // follow only the icons that loaded.
                    if (im != null)
                        LokalListIkon.Images.Add(im);
                }
                catch (Exception) { }
            }
            ImageList = LokalListIkon;
        }

        #region IParametrySestavy Members
        /// <summary>
        /// This report has no extra tab.
        /// </summary>
        public System.Windows.Forms.Control GetOptionalTab()
        {
            return null;
        }

        public AspeServer.Interface.IPrvek VratPrvek
        {
            get { return prvek; }
        }

        public DataTable DejParametry()
        {
            DataTable dt = new DataTable("Parametry");
            dt.Columns.Add("Typ_sestavy", typeof(int));
            dt.Columns.Add("Objekty", typeof(object));
            dt.Columns.Add("Rekapitulace", typeof(bool));
            DataRow dr = dt.NewRow();
            // Defaults to false, because only the listing report (type 1) reads the summary
            // checkbox.
            dr["Rekapitulace"] = false;
            if (rbSoupisKatPrace.Checked == true)
            {
                dr["Typ_sestavy"] = 1;
                dr["Rekapitulace"] = chVcRekapit.Checked;
            }
            else if (rbRekapitKategorii.Checked == true)
            {
                // If neither radio button is checked, Typ_sestavy stays DBNull. The designer
                // checks rbSoupisKatPrace at start.
                dr["Typ_sestavy"] = 2;   //rekapitualce kategorii
            }
            // Holds the table built by the last PovolTisk call, with one row per ticked leaf (kod
            // = k_vety, k_strom = tree code).
            dr["Objekty"] = dtObjekty;
            dt.Rows.Add(dr);
            return dt;
        }

        public bool PovolTisk()
        {
            // dtObjekty is rebuilt from the current ticks on every call. DejParametry passes on
            // whatever this call last built.
            VytvorArrayListObjektuStromu(); //zaktualizueje na to aby byla nactena data z pole v zaklozce podminky
            // Printing is allowed only when at least one leaf is ticked.
            if (dtObjekty.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        public string TextChyby
        {
            // The same key is returned whatever the reason printing was refused.
            get { return "strNejsouParametry"; }
        }

        #endregion

        private void btnInverze_Click(object sender, EventArgs e)
        {
            
        }

        private void rb_JRBU_01_CheckedChanged(object sender, EventArgs e)
        {
            // The summary option applies only to the listing report, so the checkbox is disabled
            // for the category summary.
            chVcRekapit.Enabled = rbSoupisKatPrace.Checked;
            NAstavCisloSestavy();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            NAstavCisloSestavy();
        }

        private void NAstavCisloSestavy()
        {
            if (rbSoupisKatPrace.Checked == true)
            {
                // Listing shows "3.17.1", and every other state shows "3.17.2".
                cisloSestavy.Text = "3.17.1";
            }
            else
            {
                cisloSestavy.Text = "3.17.2";
            }

        }



        private void rb_JRBU_02_CheckedChanged(object sender, EventArgs e)
        {
            NAstavCisloSestavy();
        }

        private void chBExcel_Click(object sender, EventArgs e)
        {
           
        }


        /// <summary>
        /// Sets the value on every descendant at every depth. The node passed in is not changed.
        /// </summary>
        void CheckUncheckSubNodes(TreeNodeCollection nodes, bool val)
        {
            foreach (TreeNode node in nodes)
            {
                node.Checked = val;
                CheckUncheckSubNodes(node.Nodes, val);
            }

        }

        /// <summary>
        /// Funkce vytvoří a naplní pole objektů, které jsou poslední v úrovni stromku rossady a jsou zaškrtnuty
        /// 
        /// </summary>
        private void VytvorArrayListObjektuStromu()
        {
            dtObjekty = new DataTable();
            dtObjekty.Columns.Add("kod", typeof(int));
            dtObjekty.Columns.Add("k_strom", typeof(int));
            foreach (TreeNode tn in treeViewCheck1.Nodes)
            {
                 NactiDoArrayPosledniUrovenObjektu(tn);
            }
        }

        /// <summary>
        /// Funkce projde rekurzívně jednotlivé prvky stromku rossady a jsou-li poslední v jeho větvi a jsou zaškrtnuty zaškrtnuty, nahrají se do arraylistu
        /// </summary>
        /// <param name="tn"></param>
        private void NactiDoArrayPosledniUrovenObjektu(TreeNode tn)
        {
            if (tn.Nodes.Count > 0)
            {
                foreach (TreeNode tnChildNode in tn.Nodes)
                {
                    NactiDoArrayPosledniUrovenObjektu(tnChildNode);
                }
            }
            else if (tn.Checked && tn.Nodes.Count == 0) //pokud je objekt zaškrtnutý, a nemá potomka, dá se do pole objektů
            {
                DataRow dr = dtObjekty.NewRow();
                dr["kod"] = ((DataRow)tn.Tag)["k_vety"];
                dr["k_strom"] = ((DataRow)tn.Tag)["kod"];
                dtObjekty.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Setting Checked on each descendant raises AfterCheck again for that node. The flag makes
        /// those nested events do nothing, so only the node the user ticked is expanded and its
        /// subtree is walked once.
        /// </summary>
        private void treeViewCheck1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if(_afterCheckBloked == false)
            { 
            e.Node.Expand();
            if (e.Node.Checked)
            {  _afterCheckBloked = true;
                CheckUncheckSubNodes(e.Node.Nodes, true);
                _afterCheckBloked = false;

            }
            else
            { _afterCheckBloked = true;
                CheckUncheckSubNodes(e.Node.Nodes, false);
                _afterCheckBloked = false; }
            }

        }

        private void NastavParametry()
        {
            
        }

        private void chBSoupisUrovne_CheckedChanged(object sender, EventArgs e)
        {
            NAstavCisloSestavy();
        }
    }
}
