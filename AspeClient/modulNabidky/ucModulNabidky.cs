/*
 * Code behind a WinForms module control for comparing offers, exposing its tabs and panel through
 * IAspeModul. It saves and restores the widths of six named grid columns through Konfigurace under
 * the key "ucKontrolaVystupGrid". It also colours cells flagged in the shared oznaceni table:
 * OznacPolozky queues the marks and OznacChyby later applies them to the first worksheet while
 * updating a progress message. A tree view keeps its checkboxes consistent with parents and
 * children, and hides checkboxes on some nodes through a native message. StringResource reads
 * localized texts from a separately loaded resource assembly.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;

using AspeClient.Tools;
using static AspeClient.Tools.SdileneObjekty;
using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Ja;
using AspeClient.SdileneCtrls.MenuControl;
using AspeClient.SdileneCtrls.TextBoxs;
using AspeClient.modulAspe;
using AspeClient.modulAspe.Komponenty;
using AspeClient.modulNabidky.Sehrani;

using AspeSdilene.Enums;
using AspeServer.Interface;
using Aspose.Cells.GridDesktop;



namespace AspeClient.modulNabidky
{
    /// <summary>
    /// Summary description for ModulNabidkyControl.
    /// </summary>
    public partial class modulNabidkyControl : AspeControl, IAspeModul
    {
        /// <summary>
        /// Explicit interface members that forward to the control's own members of the same name,
        /// so the module host reaches them only through IAspeModul.
        /// </summary>
        Panel IAspeModul.ZalozkaVlevo
        {
            get { return ZalozkaVlevo; }
        }
        TabPage[] IAspeModul.ZalozkyVpravo
        {
            get { return this.ZalozkyVpravo; }
        }
        AspeBaseTabControl IAspeModul.PravyTabControl
        {
            get { return this.PravyTabControl; }
        }
        /// <summary>
        /// The setter replaces the control's main tab control, so the host can inject the one it
        /// owns.
        /// </summary>
        AspeBaseTabControl IAspeModul.TabControlHlavni
        {
            get { return TabControlHlavni; }
            set
            {
                TabControlHlavni = value;
            }
        }

        #region promenne

        /// <summary>
        /// Instance serveru modulu nabídky
        /// </summary>






        [Serializable]
        private struct SloupecGriduNab
        {
            public string nazev_sloupce;
            public int sirka;
        }



        /// <summary>
        /// Managed copy of the native tree-view item structure passed to SendMessage in
        /// HideCheckBox. Field order and types must match the native layout, and the text field is
        /// marshalled as a platform string pointer.
        /// </summary>
        public struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }




        #endregion

        #region Konfigurace

        /// <summary>
        /// https://msdn.microsoft.com/en-us/library/ms171896.aspx
        /// </summary>
        private void nactiKonfiguraciSloupce()
        {
            // Set while loading, so other handlers can tell that column widths are being applied
            // from stored settings rather than by the user.
            nacitaSeKonfigurace = true;

            System.Collections.ArrayList nactenyStavSloupcu = new System.Collections.ArrayList();
            try
            {

                // A failed read is treated the same as no stored configuration.
                this.obj_konfig_Sloupce = Konfigurace.VratKonfiguraci("ucKontrolaVystupGrid", false);
            }
            catch (Exception)
            {
                this.obj_konfig_Sloupce = null;
            }
            #region NACTENI KONFIG

            if (obj_konfig_Sloupce != null)
            {
                try
                {
                    // If the stored object is not an ArrayList, the cast throws and the empty list
                    // created above is kept. Count stays 0 and this call does not set the success
                    // flag.
                    nactenyStavSloupcu = (System.Collections.ArrayList)obj_konfig_Sloupce;
                }
                catch (Exception)
                {
                    obj_konfig_Sloupce = null;
                }
                if (nactenyStavSloupcu.Count > 0)
                {
                    this.confReadSuccSloupce = true;
                }
            }
            #endregion

            // Widths are applied only after a non-empty list was read; the flag is only ever set
            // to true here.
            if (confReadSuccSloupce == true)
            {
                IsolateStorageGridSirkaSloupce = nactenyStavSloupcu;
                this.NactiKonfigSloupce();
            }

            nacitaSeKonfigurace = false;
        }

        private void NactiKonfigSloupce()
        {
            // Nothing to apply until nactiKonfiguraciSloupce has stored a list.
            if (IsolateStorageGridSirkaSloupce == null) return;



            Worksheet oSheet = ucKontrolaVystup1.gridDesktop1.Worksheets[0];

            // Each stored key maps to a fixed worksheet column from 1 to 6. Column 0 is never
            // touched, and unknown keys are skipped. A list that repeats a key applies the last
            // width found.
            foreach (SloupecGriduNab sloupec in IsolateStorageGridSirkaSloupce)
            {
                if (sloupec.nazev_sloupce == "PorCis")
                {
                    oSheet.Columns[1].Width = (int)sloupec.sirka;
                }
                else if (sloupec.nazev_sloupce == "CisloPol")
                {
                    oSheet.Columns[2].Width = (int)sloupec.sirka;
                }
                else if (sloupec.nazev_sloupce == "Nazev")
                {
                    oSheet.Columns[3].Width = (int)sloupec.sirka;
                }
                else if (sloupec.nazev_sloupce == "Varianta")
                {
                    oSheet.Columns[4].Width = (int)sloupec.sirka;
                }
                else if (sloupec.nazev_sloupce == "MJ")
                {
                    oSheet.Columns[5].Width = (int)sloupec.sirka;
                }
                else if (sloupec.nazev_sloupce == "Mnozstvi")
                {
                    oSheet.Columns[6].Width = (int)sloupec.sirka;
                }
            }
        }

        private void UlozKonfiguraciGridu()
        {
            // Captures the current widths of columns 1–6 under the same keys that
            // NactiKonfigSloupce recognises, then writes them under the key used for loading.
            System.Collections.ArrayList ulozitStavSloupcu = new System.Collections.ArrayList();
            Worksheet oSheet = ucKontrolaVystup1.gridDesktop1.Worksheets[0];

            // An empty worksheet has nothing to save, and indexing its columns would fail.
            if (oSheet.Columns.Count == 0) return;

            SloupecGriduNab sloupec1;
            sloupec1.nazev_sloupce = "PorCis";
            sloupec1.sirka = oSheet.Columns[1].Width;
            ulozitStavSloupcu.Add(sloupec1);

            SloupecGriduNab sloupec2;
            sloupec2.nazev_sloupce = "CisloPol";
            sloupec2.sirka = oSheet.Columns[2].Width;
            ulozitStavSloupcu.Add(sloupec2);

            SloupecGriduNab sloupec3;
            sloupec3.nazev_sloupce = "Nazev";
            sloupec3.sirka = oSheet.Columns[3].Width;
            ulozitStavSloupcu.Add(sloupec3);

            SloupecGriduNab sloupec4;
            sloupec4.nazev_sloupce = "Varianta";
            sloupec4.sirka = oSheet.Columns[4].Width;
            ulozitStavSloupcu.Add(sloupec4);

            SloupecGriduNab sloupec5;
            sloupec5.nazev_sloupce = "MJ";
            sloupec5.sirka = oSheet.Columns[5].Width;
            ulozitStavSloupcu.Add(sloupec5);

            SloupecGriduNab sloupec6;
            sloupec6.nazev_sloupce = "Mnozstvi";
            sloupec6.sirka = oSheet.Columns[6].Width;
            ulozitStavSloupcu.Add(sloupec6);

            if (ulozitStavSloupcu.Count > 0)
            {
                Konfigurace.ZapisKonfiguraci("ucKontrolaVystupGrid", ulozitStavSloupcu, true);
            }
        }

        #endregion

        #region načítání názvu vybrané nabídky


        private string VratNazevVarianty(int kodVarianty)
        {
            // Finds the offer row whose kod equals the given code; the code is concatenated
            // directly into the DataTable filter expression.
            DataRow[] nalezeneUchazec = this.dataSehranychNabidek.Select("kod = " + kodVarianty);

            // Takes the first match and expects at least one. An empty result makes this index
            // access throw.
            DataRow chyby = (DataRow)nalezeneUchazec[0];

            // Joins the trimmed mark and name, e.g. "A1 " and "Firma" give "A1 - Firma".
            string nazevNab = chyby["znacka_uchazec"].ToString().Trim() + " - " + chyby["nazev_uchazec"].ToString().Trim();

            return nazevNab;
        }


        /// <summary>
        /// zde pomoci datatable ctu pozice chyb stromu a celkovych radku a oznacuju je barevne
        /// </summary>
        private void OznacChyby()
        {
            Worksheet oSheet = ucKontrolaVystup1.gridDesktop1.Worksheets[0];
            Aspose.Cells.GridDesktop.Style tStyl = null;

            System.Drawing.Font bold = new Font("Arial", 10, FontStyle.Bold);
            // One percent of the row count, so dividing the processed-row count by it gives
            // percent done. For example, 200 rows give 2.
            decimal pocetRadku = (decimal)oznaceni.Rows.Count / 100;
            string proc = "";
            int jednoprocento = 0;

            foreach (DataRow chyby in oznaceni.Rows)
            {
                // The message reports only half of the real progress, so this phase covers 0–50%.
                // With 200 rows, at row 50 the value is 50/2/2 = 12.5, which becomes "12,5", is
                // cut at the comma and shows "12%".
                if (jednoprocento / pocetRadku < 100)
                {
                    if (((decimal)jednoprocento / pocetRadku).ToString().Replace('.', ',').IndexOf(',') != -1)
                    {
                        proc = ((decimal)jednoprocento / pocetRadku / 2).ToString().Replace('.', ',').Substring(0, ((decimal)jednoprocento / pocetRadku / 2).ToString().Replace('.', ',').IndexOf(','));
                    }
                    else
                    {
                        proc = ((decimal)jednoprocento / pocetRadku / 2).ToString();
                    }

                    this.hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu4") + proc + "%";

                }
                else
                {
                    this.hlaska_progressu = StringResource.GetString("strModulNabHlaskaProgresu4") + "50%";
                }
                jednoprocento++;

                // The style name recorded by OznacPolozky selects the formatting. Names not listed
                // below leave the row untouched.
                string typStylu = chyby["style"].ToString();

                switch (typStylu)
                {
                    case "tucneStavba":
                    case "tucneObjekt":
                    case "tucneSD":

                        // Stored row numbers are shifted by one to match the worksheet row, here
                        // and in every case below.
                        oSheet.Rows[(int)chyby["row1"] + 1].SetFont(bold);

                        break;
                    case "chybiDod":
                    case "chybi":

                        // Highlights the inclusive range col1..col2 in yellow with thin grey
                        // borders. Each cell's style is read, changed and written back, so its
                        // other formatting is kept.
                        for (int col = (int)chyby["col1"]; col <= ((int)chyby["col2"]); col++)
                        {
                            tStyl = oSheet.Cells[(int)chyby["row1"] + 1, col].GetStyle();
                            tStyl.Color = Color.Yellow;
                            tStyl.SetBorderColor(BorderType.BottomBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.LeftBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.RightBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.TopBorder, System.Drawing.Color.Gray);

                            tStyl.SetBorderLine(BorderType.BottomBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.LeftBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.RightBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.TopBorder, BorderLineType.Thin);

                            oSheet.Cells[(int)chyby["row1"] + 1, col].SetStyle(tStyl);
                        }
                        break;
                    case "spatnaNeocenena":
                    case "spatnePorCislo":
                    case "spatnaMJ":
                    case "spatnaNazev":
                    case "spatnaMnozstvi":
                    case "spatnaJC":
                    case "spatnyDoplnujiciPopis":
                    case "spatnyVykazVymer":
                    case "spatnaTechSpecifikace":
                    case "spatnaCS":
                    case "spatneNuloveMnozstvi":
                        // All these mismatch kinds share the same light red fill over the marked
                        // column range.
                        for (int col = (int)chyby["col1"]; col <= ((int)chyby["col2"]); col++)
                        {
                            tStyl = oSheet.Cells[(int)chyby["row1"] + 1, col].GetStyle();
                            tStyl.Color = ControlPaint.Light(Color.Red);
                            tStyl.SetBorderColor(BorderType.BottomBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.LeftBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.RightBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.TopBorder, System.Drawing.Color.Gray);

                            tStyl.SetBorderLine(BorderType.BottomBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.LeftBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.RightBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.TopBorder, BorderLineType.Thin);

                            oSheet.Cells[(int)chyby["row1"] + 1, col].SetStyle(tStyl);
                        }

                        break;

                    case "nizsi":

                        // Marks the range in light green.
                        for (int col = (int)chyby["col1"]; col <= ((int)chyby["col2"]); col++)
                        {
                            tStyl = oSheet.Cells[(int)chyby["row1"] + 1, col].GetStyle();
                            tStyl.Color = Color.LightGreen;
                            tStyl.SetBorderColor(BorderType.BottomBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.LeftBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.RightBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.TopBorder, System.Drawing.Color.Gray);

                            tStyl.SetBorderLine(BorderType.BottomBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.LeftBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.RightBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.TopBorder, BorderLineType.Thin);

                            oSheet.Cells[(int)chyby["row1"] + 1, col].SetStyle(tStyl);
                        }
                        break;
                    case "vyssi":

                        // Marks the range in the same light red as the mismatch kinds above.
                        for (int col = (int)chyby["col1"]; col <= ((int)chyby["col2"]); col++)
                        {
                            tStyl = oSheet.Cells[(int)chyby["row1"] + 1, col].GetStyle();
                            tStyl.Color = ControlPaint.Light(Color.Red);
                            tStyl.SetBorderColor(BorderType.BottomBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.LeftBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.RightBorder, System.Drawing.Color.Gray);
                            tStyl.SetBorderColor(BorderType.TopBorder, System.Drawing.Color.Gray);

                            tStyl.SetBorderLine(BorderType.BottomBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.LeftBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.RightBorder, BorderLineType.Thin);
                            tStyl.SetBorderLine(BorderType.TopBorder, BorderLineType.Thin);

                            oSheet.Cells[(int)chyby["row1"] + 1, col].SetStyle(tStyl);
                        }

                        break;
                    case "chybaPol":

                        // This kind targets the row two below the stored position and reuses col1
                        // as a multiplier. It hides that row and sets its height to (current
                        // height − 4) × col1.
                        oSheet.Rows[(int)chyby["row1"] + 2].Hidden = true;
                        oSheet.Rows[(int)chyby["row1"] + 2].Height = (oSheet.Rows[(int)chyby["row1"] + 2].Height - 4) * (int)chyby["col1"];

                        break;
                    default:
                        break;
                }



            }
        }

        /// oznacime si polozky pro oznaceni chyb
        private void OznacPolozky(int row1, int col1, int col2, string style)
        {
            // Only queues a mark; OznacChyby later draws it. Coordinates are stored unshifted.
            DataRow newRow = this.oznaceni.NewRow();
            newRow["row1"] = row1;
            newRow["col1"] = col1;
            newRow["col2"] = col2;
            newRow["style"] = style;
            this.oznaceni.Rows.Add(newRow);
        }


        /// <summary>
        /// metoda, ktera prevadi string na int zda porovnávat cenou invest. / normovanou / průměrnou
        /// </summary>
        /// <returns></returns>
        private int SCimPorovNabidek()
        {
            // Maps the combo box's displayed text to a comparison mode by matching it against the
            // localized captions. It returns -1 when nothing is selected or the text matches none
            // of the three captions.
            if (comboBoxPorovnaniNabidek.SelectedItem != null)
            {
                if (comboBoxPorovnaniNabidek.SelectedItem.ToString() == StringResource.GetString("strModulNabInvestorskouCenou"))
                {
                    return 0;
                }
                else if (comboBoxPorovnaniNabidek.SelectedItem.ToString() == StringResource.GetString("strModulNabCenovouSoustavou"))
                {
                    return 1;
                }
                else if (comboBoxPorovnaniNabidek.SelectedItem.ToString() == StringResource.GetString("strModulNabPrumCenou"))
                {
                    return 2;
                }
            }
            return -1;
        }
        #endregion

        #region abstraktní metody

        /// <summary>
        /// TreeNode pomocí kterého se schovají checkboxy v jeho uplně koncových uzlech
        /// </summary>
        private void HideCheckBox(TreeNode node)
        {
            // Builds an item update that clears the node's state-image bits selected by
            // TVIS_STATEIMAGEMASK. Those bits hold the checkbox image, so the checkbox disappears
            // for this node only.
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = 8;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            // The structure is copied into unmanaged memory for SendMessage. The finally block
            // frees it even if the send throws.
            IntPtr ptrTvi = Marshal.AllocHGlobal(Marshal.SizeOf(tvi));
            try
            {
                Marshal.StructureToPtr(tvi, ptrTvi, false);
                SendMessage(this.tVObjekty.Handle, 0x1100 + 63, IntPtr.Zero, ptrTvi);
            }
            finally
            {
                Marshal.FreeHGlobal(ptrTvi);
            }
        }

        /// <summary>
        /// schovani checkboxu u uplnych koncu
        /// </summary>
        private void tVObjekty_DrawNode(object sender, System.Windows.Forms.DrawTreeNodeEventArgs e)
        {
            // Every node's Tag must be a NODEDATA, or this cast throws. Only CENVAL nodes keep
            // their checkbox.
            if (((NODEDATA)(e.Node.Tag)).TypDatUzlu != TYP_UZLU.CENVAL)
            {
                HideCheckBox(e.Node);
            }
            // After the checkbox is stripped, the tree view still draws the node itself.
            e.DrawDefault = true;
        }

        /// <summary>
        /// zapinani treeview i sdejkl při vybrání nabidky 
        /// </summary>
        private void objVybrane_CheckedChanged(object sender, System.EventArgs e)
        {
            // The object tree can be used only while this option is checked.
            if (this.objVybrane.Checked == true)
            {
                this.tVObjekty.Enabled = true;
            }
            else
            {
                this.tVObjekty.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// licica min cenu invsetorskou cenu, z intervalu min a max ceny
        /// </summary>
        private void checkBoxZobrazMinCenuNab_CheckedChanged(object sender, System.EventArgs e)
        {
            // The lowest-price selector is enabled only while the checkbox is checked.
            if (this.checkBoxZobrazMinCenuNab.Checked == true)
            {
                this.checkedComboNejnizsiCena.Enabled = true;
            }
            else
            {
                this.checkedComboNejnizsiCena.Enabled = false;
            }
        }

        private void buttonPanel2_Load(object sender, System.EventArgs e)
        {
            // In SELDARO mode the XC4 import button is reused for XDC import, with its image, text,
            // tooltips, tag and action all replaced.
            if (ModulASPESpravce.SELDARO == true)
            {

                this.menuButtonImportXC4.Image = Properties.Resources.XDC;
                this.menuButtonImportXC4.Text = StringResource.GetString("strXDC");
                toolTip.SetToolTipTitle(this.menuButtonImportXC4, StringResource.GetString("strXDCImp"));
                toolTip.SetToolTip(this.menuButtonImportXC4, StringResource.GetString("strXDCImpToolTip"));
                this.menuButtonImportXC4.Tag = 27;
                this.menuButtonImportXC4.ToolBarButtonAkce = SeznamAkciNabidek.ImportXDC.ToString();


            }

        }


        void tVObjekty_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Setting Checked on other nodes raises AfterCheck again. The flag makes those nested
            // events return at once, so only the node the user clicked drives the cascade.
            if (_afterCheckBloked == false)
            {

                // Pokud byl uzel zaškrtnut, zobrazit v hierarchii i uzly o patro níže

                if (e.Node.Checked)
                {
                    _afterCheckBloked = true;

                    // Checking a node expands its whole subtree, checks every ancestor and checks
                    // every descendant.
                    e.Node.ExpandAll();

                    AddParentNodes(e.Node);
                    CheckUncheckSubNodes(e.Node.Nodes, true);

                    _afterCheckBloked = false;

                }
                else
                {
                    _afterCheckBloked = true;

                    // Unchecking clears only the descendants; ancestors stay checked.
                    CheckUncheckSubNodes(e.Node.Nodes, false);

                    _afterCheckBloked = false;
                }



            }
        }
        private void AddParentNodes(TreeNode tn)
        {
            // Walks up to the root and checks each unchecked ancestor.
            for (TreeNode tParNode = tn.Parent; tParNode != null; tParNode = tParNode.Parent)
            {
                if (!tParNode.Checked)
                {
                    tParNode.Checked = true;
                }
            }
        }
        private void CheckUncheckSubNodes(TreeNodeCollection nodes, bool val)
        {
            // Recurses through all levels. Checked is assigned only where it differs, so unchanged
            // nodes raise no extra event.
            foreach (TreeNode childNode in nodes)
            {
                if (childNode.Checked != val)
                {
                    childNode.Checked = val;
                }
                CheckUncheckSubNodes(childNode.Nodes, val);
            }
        }
    }

    /// <summary>
    /// Načítání textů z prostředků
    /// </summary>
    public class StringResource
    {
        /// <summary>
        /// Name of the assembly that holds the resource tables, loaded by name on each lookup.
        /// </summary>
        const string DLLname = "AspeClientResource";

        /// <summary>
        /// StringResource.VratString
        /// </summary>
        /// <param name="resource"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string VratString(string resource, string name)
        {
            // Delegates to the shared Tools helper with an explicit resource table name.
            return AspeClient.Tools.Resource.VratString(resource, name);
        }

        /// <summary>
        /// StringResource.GetString
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String GetString(String name)
        {
            // Each call loads the assembly and builds a new ResourceManager over the
            // "modulNabidky" table, then releases its resources before returning.
            Assembly myAssembly = Assembly.Load(DLLname);
            ResourceManager rm = new ResourceManager("AspeClientResource.modulNabidky", myAssembly);

            string formatovanyString = rm.GetObject(name) as string;
            if (formatovanyString != null)
            {
                // Stored texts contain literal backslash sequences. These are turned into real
                // newline, carriage return and tab characters, so "a\\nb" becomes two lines.
                formatovanyString = formatovanyString.Replace("\\n", "\n");
                formatovanyString = formatovanyString.Replace("\\r", "\r");
                formatovanyString = formatovanyString.Replace("\\t", "\t");
            }

            rm.ReleaseAllResources();

            // Returns null when the key is missing or is not a string; callers that concatenate it
            // get only their own text.
            return formatovanyString;

        }

        /// <summary>
        /// StringResource.GetXgridString
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static String GetXgridString(String name)
        {
            Assembly myAssembly = Assembly.Load(DLLname);
            // Same lookup against the grid column caption table, but a missing key falls back to
            // the key itself so a column always gets some caption.
            ResourceManager rm = new ResourceManager("AspeClientResource.XGridColumnCaptions", myAssembly);

            string formatovanyString = rm.GetObject(name) as string;
            if (formatovanyString != null)
            {
                formatovanyString = formatovanyString.Replace("\\n", "\n");
                formatovanyString = formatovanyString.Replace("\\r", "\r");
                formatovanyString = formatovanyString.Replace("\\t", "\t");
            }
            else
            {
                formatovanyString = name;
            }

            rm.ReleaseAllResources();

            return formatovanyString;

        }
    }
}
