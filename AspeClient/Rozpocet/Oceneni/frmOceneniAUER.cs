/*
 * Wizard dialog that reprices budget items from an Excel sheet. The constructor asks for a
 * workbook at once. NactiExcel checks the sheet's required header columns, and VytvorimDSZExcel
 * turns each row into a record in dsNactenExcel holding node type, mark, variant, path and unit
 * price; the variant and path are parsed from the long text. The wizard's Cancel button runs
 * ProvedAkci, which starts UdelejPreceni on its own thread and polls the repricer from a
 * thread-pool loop behind a modal progress window, and the shared flag hotovo ends that loop. The
 * log is then shown, after any replaced calculation-formula references are written into the result
 * log, and a separate group of methods builds a tree of units and contracts.
 */
#define AS_VERZE

using System;
using System.Text;
using System.Data;
using System.Drawing;

using System.Windows.Forms;

using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

using AspeClient.Tools;

using AspeClient.SdileneCtrls;
using AspeClient.SdileneCtrls.Progress;
using AspeClient.SdileneCtrls.TextBoxs;

using AspeClient.modulAspe;

using AspeSdilene;
using AspeSdilene.Enums;
using AspeServer;
using AspeServer.Interface;
using AspeShared;

using Crownwood.Magic.Controls;

using C1.Win.C1Command;
using C1.Win.C1FlexGrid;
using C1.Win.C1Input;
using C1.Win.C1TrueDBGrid;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;
using CancelEventHandler = System.ComponentModel.CancelEventHandler;

using System.Runtime.Remoting.Messaging;

using Aspose.Cells;

using Aldemex.Dms.Shared;
using System.IO;

namespace AspeClient.Rozpocet.Oceneni
{
    /// <summary>
    /// Summary description for frmOceneniAUER.
    /// </summary>
    public class frmOceneniAUER : AspeBaseForm
    {
        private Crownwood.Magic.Controls.WizardControl wizardControl1;
        private Crownwood.Magic.Controls.WizardPage wizardPage1;
        private Crownwood.Magic.Controls.WizardPage wizardPage3;
        private C1.Win.C1Command.C1CommandHolder c1CommandHolder1;
        private System.Windows.Forms.ImageList imageList1;
        public System.Windows.Forms.UserControl ucBaseStrongRef;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Node type and code list given by the caller; together they decide whether vyberObjektu2
        /// limits the choice to the listed codes and whether that list reaches the repricer.
        /// </summary>
        private TYP_UZLU typSeznamu;
        private System.Collections.ArrayList seznamKodu;
        private IVarianta Akt_Varianta;
        private IPrvek Akt_Prvek;
        /// <summary>
        /// Set true by the worker when repricing ends or fails, by ts_OnOperaceHotova, or by the
        /// poll loop on abort; DoSomeWork leaves its loop once it is true.
        /// </summary>
        private bool hotovo;
        private ToolTip toolTip1;
        private Panel asPanelOcenitPolozky;
        private AspeClient.SdileneCtrls.VyberObjektu vyberObjektu2;
        /// <summary>
        /// Dialog for the source workbook; its FileName is the path NactiExcel reads, whether
        /// called from the constructor or from bNactiSoubor_Click.
        /// </summary>
        private OpenFileDialog excelFile = new OpenFileDialog();
        private AspeClient.SdileneCtrls.Expander.AspePanel gbParametryOceneni;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button bNactiSoubor;
        private AspeTextBox textBox1;
        private System.Windows.Forms.Label label1;
        private AspeClient.SdileneCtrls.Expander.AspePanel groupBox1;
        private AspeCheckBox chBKontrolaVarianty;
        private AspeRadioButton rbOceni;
        private AspeRadioButton rbNeoceni;
        private byte typOceneni;
        /// <summary>
        /// True while the constructor presets the option controls, so the CheckedChanged handlers
        /// do not write those preset values back to configuration.
        /// </summary>
        private bool Nacitam;
        /// <summary>
        /// Parsed spreadsheet rows in one table named "Data" built by VytvorimDSZExcel, or an empty
        /// DataSet after a read error.
        /// </summary>
        private DataSet dsNactenExcel;
        private TreeNode rootNode;
        private bool NAcitam;
        /// <summary>
        /// Repricing service, fetched from the current variant on the first run and reused after
        /// that; the poll loop reads its Percent, State and item-selection flags.
        /// </summary>
        private IPreCenovac precenovac;
        /// <summary>
        /// Log text returned through the out parameter of PrecenUdajeAUER and shown in frmLog after
        /// the run.
        /// </summary>
        private string log_str = "";
        private ProgressWindow _progress;
        /// <summary>
        /// Stop flag for DoSomeWorkStavba, cleared by ProvedNacteniStaveb and set by OperaceHotova.
        /// </summary>
        private bool th_end;
        private string hlaska_progressu = "";

        // názvy sloupců v excelu
        private string nazev_sloupce_dlouhytext = "Dlouhý text";
        /// <summary>
        /// NactiExcel rejects a sheet whose exported header row lacks any of these four texts;
        /// matching is by exact column name.
        /// </summary>
        private string nazev_sloupce_druhpozice = "Druh pozice";
        private string nazev_sloupce_JOC = "Jednotková cena";
        private string nazev_sloupce_Znacka = "LB-Nr";

        private DataSet drT = new DataSet();
        private DataSet dsVyslednyLog = new DataSet(); // dataset do kterého se vrací log výsledků
        /// <summary>
        /// Replacements chosen in the pairing dialog; its first table maps an "old" formula key to
        /// a "new" one, and ProvedAkci applies them to the result log.
        /// </summary>
        private DataSet dsZAmeny = new DataSet();
        /// <summary>
        /// When non-empty, the poll loop shows this text instead of the repricer's state; it is set
        /// just before the variant is recalculated after pairing.
        /// </summary>
        private string _provadimPrepocet = string.Empty;
        
        /// <summary>
        /// Shows the file dialog before anything else; cancelling it marks the form cancelled and
        /// closes it, and the option presets and object selector setup below are then skipped.
        /// </summary>
        [Modify("AB", "11.5.2005", TypUpravy.NaseUprava, Popis = "Pridani typu oceneni")]
        public frmOceneniAUER(TYP_UZLU _typSeznamu, ArrayList _seznamKodu)
        {
            // Stays true until the end of the constructor so that setting the option controls
            // below does not persist them again.
            Nacitam = true;
            this.InitializeComponent();

            excelFile.Filter = "EXCEL " + StringResource.GetString("strFiles") + " (*.xls;*.xlsx)|*.xls;*.xlsx";
            if (excelFile.ShowDialog() == DialogResult.OK)
            {
                NactiExcel();
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }

            // nactu si konfiguraci z optionsu a predvyplním RadioButton
            object o = Konfigurace.VratKonfiguraci("AUERRadio");
            // A missing or non-boolean setting falls back to rbNeoceni, the same default the
            // designer sets.
            if (o != null && o is bool)
            {
                // (true) -> neocení   (false) -> ocení
                if (Convert.ToBoolean(o))
                {
                    this.rbNeoceni.Checked = true;
                }
                else
                {
                    this.rbOceni.Checked = true;
                }
            }
            else
            {
                this.rbNeoceni.Checked = true;
            }

            // nactu si konfiguraci z optionsu a predvyplním CheckBox
            o = Konfigurace.VratKonfiguraci("AUERCheck");
            // A missing or non-boolean setting leaves variant checking off.
            if (o != null && o is bool)
            {
                // (false) -> kontrola variant nezapnuta  (true) -> kontrola je zalpnuta
                if (Convert.ToBoolean(o))
                {
                    this.chBKontrolaVarianty.Checked = true;
                }
                else
                {
                    this.chBKontrolaVarianty.Checked = false;
                }
            }
            else
            {
                this.chBKontrolaVarianty.Checked = false;
            }

            #region inicializace vyberu objektu
            wizardControl1.TabControl.Dock = DockStyle.Fill;
            vyberObjektu2.VyberJenPoslednichObjektu = false;

            // nastavim TYP_SEZNAMU a seznam kodu ocenovanych uzlu, uzel k ocenovani
            this.typSeznamu = _typSeznamu;
            // The list may be null; the selector below restricts to it only when it is non-null
            // and the type is not VARIANTA, and UdelejPreceni passes it on only in that case.
            this.seznamKodu = _seznamKodu;
            this.Akt_Varianta = AktualniV.Varianta.IVar;

            // naplnim VyberObjektu
            vyberObjektu2.InicializujVariantu(this.Akt_Varianta.KodVety);
            vyberObjektu2.StavebniDilyEnabled = true;
            // nastavuju protoz potrebuju, az bude vsechno nacteno
            vyberObjektu2.vyberZeSeznamu = (_typSeznamu != TYP_UZLU.VARIANTA && _seznamKodu != null);
            #endregion

            SdileneObjekty.ModulASPESpravce.VratGParam();

            #region enabled button
            // The wizard's Cancel button starts the run (see wizardControl1_CancelClick), so it is
            // enabled only while a loaded file path is shown; NactiExcel keeps the same rule after
            // each load.
            if (textBox1.Text != string.Empty)
            {
                wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
            }
            else
            {
                wizardControl1.EnableCancelButton = WizardControl.Status.No;
            }
            
            //Next
            wizardControl1.EnableNextButton = WizardControl.Status.Yes;
            #endregion

            this.Nacitam = false;
        }

        private void NactiExcel()
        {
            // Declared outside the try so finally can close the stream whether the read succeeds,
            // is rejected or throws.
            System.IO.FileStream fs = null;

            try
            {
                fs = new System.IO.FileStream(excelFile.FileName, System.IO.FileMode.Open);
                Workbook excelWorkbook = new Workbook(fs);
                Worksheet excelWorksheet = excelWorkbook.Worksheets[0];

                ExportTableOptions exportOption = new ExportTableOptions();
                //kontrola prvního sloupce
                bool _smycka = true;
                int i = 0;

                // Scans column A from row 1 down; i ends at the first 1-based row whose cell is
                // empty. With A1 to A4 filled and A5 empty, i is 5.
                while (_smycka)
                {
                    i++;

                    if (excelWorkbook.Worksheets[0].Cells["A" + i.ToString()].StringValue == string.Empty)
                        _smycka = false;
                }

                // Exports i rows of 39 columns starting at A1, the first row becoming column
                // names; in the example above the table gets four rows, Excel rows 2 to 5.
                DataTable dt = excelWorksheet.Cells.ExportDataTable(0, 0, i, 39, true);

                // Collects every missing required header into a comma-separated list, e.g. "Druh
                // pozice, LB-Nr" when those two are absent.
                string sloupce_s_chybou = string.Empty;

                if (!dt.Columns.Contains(this.nazev_sloupce_dlouhytext))
                    sloupce_s_chybou = (sloupce_s_chybou == string.Empty) ? this.nazev_sloupce_dlouhytext : sloupce_s_chybou + ", " + this.nazev_sloupce_dlouhytext;

                if (!dt.Columns.Contains(this.nazev_sloupce_druhpozice))
                    sloupce_s_chybou = (sloupce_s_chybou == string.Empty) ? this.nazev_sloupce_druhpozice : sloupce_s_chybou + ", " + this.nazev_sloupce_druhpozice;

                if (!dt.Columns.Contains(this.nazev_sloupce_JOC))
                    sloupce_s_chybou = (sloupce_s_chybou == string.Empty) ? this.nazev_sloupce_JOC : sloupce_s_chybou + ", " + this.nazev_sloupce_JOC;

                if (!dt.Columns.Contains(this.nazev_sloupce_Znacka))
                    sloupce_s_chybou = (sloupce_s_chybou == string.Empty) ? this.nazev_sloupce_Znacka : sloupce_s_chybou + ", " + this.nazev_sloupce_Znacka;

                // A rejected sheet returns without touching dsNactenExcel or textBox1, so data
                // from an earlier load stays in use.
                if (sloupce_s_chybou != string.Empty)
                {
                    MessageBox.Show(StringResource.GetString("strDataNejsouVPozFormatu") + sloupce_s_chybou,
                        "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                this.VytvorimDSZExcel(dt);
                textBox1.Text = excelFile.FileName;

                #region enabled button u Cancelu
                if (textBox1.Text != string.Empty)
                {
                    wizardControl1.EnableCancelButton = WizardControl.Status.Yes;
                }
                else
                {
                    wizardControl1.EnableCancelButton = WizardControl.Status.No;
                }
                #endregion
            }
            catch (Exception)
            {
                // Any read or parse error clears the path, disables the run button and replaces
                // dsNactenExcel with an empty DataSet.
                textBox1.Text = string.Empty;
                #region enabled button u Cancelu
                wizardControl1.EnableCancelButton = WizardControl.Status.No;
                #endregion

                this.dsNactenExcel = new DataSet();

                MessageBox.Show(StringResource.GetString("strDataNejsouVPozFormatu1"), "Aspe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            { 
                if (fs != null)
                    fs.Close();
            }
        }

        // vyjmuti cesty k polozce ve formatu :[5A9.e_dokładna]\[A3 target]\[A3 target]
        private string VratimCestu(string SST)
        {
            // Copies characters up to the first "]" that is followed by a space or ends the text,
            // cutting off trailing words. "[A1]\[B2] x" gives "[A1]\[B2]"; text with no such "]"
            // is returned whole, and empty text gives empty.
            string _ret = string.Empty;

            for (int i = 0; i < SST.Length; i++)
            {
                // && binds tighter than ||, so a cut happens on a "]" followed by a space (only
                // while i is below Length-2) or on a "]" in the last position; a "]" second to
                // last followed by a space is not a cut point.
                if (SST[i] == ']')
                {
                    // [5A9.e_dokładna]\[A3 target]   // zde cesta pokracuje
                    //                           e nebo d

                    // [5A9.e_dokładna]\[A3 target] e   // zde uz ne
                    //                              h

                    if (i < SST.Length - 2 && SST[i + 1] == ' ' || i == SST.Length - 1)
                    {
                        _ret += SST[i].ToString();
                        // The matching "]" is appended inside the if because break skips the
                        // append below.
                        break;
                    }
                }

                _ret += SST[i].ToString();
            }

            return _ret;
        }

        // vyjmuti varianty z textu
        private string VratimVariantu(string SST, string ZnackaCela)
        {
            //   [5A9.e_dokładna]\[A3 target]\[A3 target e]\[5A9.e_dokładna]
            //
            string _ret = string.Empty;
            string _ret1 = string.Empty;
            string _ret2 = string.Empty;
            bool _konec = true;

            // Walks backward from the second-to-last character, skipping the closing "]", up to
            // the last "[". _ret collects the whole bracket content, _ret1 the part after its last
            // ".", and _ret2 everything before that dot.
            for (int i = SST.Length - 2; i > -1; i--)
            {
                if (SST[i] == '[')
                    break;

                _ret = SST[i].ToString() + _ret;

                if (_konec)
                {
                    if (SST[i] != '.')
                    {
                        _ret1 = SST[i].ToString() + _ret1;
                    }
                    else
                    {
                        _konec = false;
                    }
                }
                else
                {
                    _ret2 = SST[i].ToString() + _ret2;
                }
            }

            // With mark "5A9": "[X1]\[5A9.e]" gives _ret2 "5A9" and returns "e"; "[5A9]" has no
            // dot, so _ret equals the mark and the result is empty; "[5A9.x.e]" gives _ret2
            // "5A9.x", so "5A9." is removed from "5A9.x.e" and "x.e" is returned.
            if (_ret2 == ZnackaCela)
            {
                _ret = _ret1;
            }
            else
            {
                if (_ret == ZnackaCela)
                    return string.Empty;

                _ret = _ret.Replace(ZnackaCela + ".", string.Empty);
            }

            return _ret;
        }


        private void VytvorimDSZExcel(DataTable dtZExcel)
        {
            // Rebuilds dsNactenExcel from scratch on each load, so a reload replaces the rows
            // rather than adding to them.
            this.dsNactenExcel = new DataSet();

            //typ polozky (kmen/prepocitavaci), cesta = cesta kde je dana polozky (zadana v excelku)

            this.dsNactenExcel.Tables.Add("Data");
            this.dsNactenExcel.Tables["Data"].Columns.Add("kod", typeof(int));
            this.dsNactenExcel.Tables["Data"].Columns.Add("typ_uzlu", typeof(int));
            this.dsNactenExcel.Tables["Data"].Columns.Add("znacka", typeof(string));
            this.dsNactenExcel.Tables["Data"].Columns.Add("varianta", typeof(string));
            this.dsNactenExcel.Tables["Data"].Columns.Add("cesta", typeof(string));
            this.dsNactenExcel.Tables["Data"].Columns.Add("JOC", typeof(decimal));
            
            // Copies DataTable rows from index 1 onward; kod takes that index, so codes start at 1
            // and follow the sheet order.
            for (int i = 1; i < dtZExcel.Rows.Count; i++)
            {
                DataRow drDS = dsNactenExcel.Tables["Data"].NewRow();
                DataRow drExcel = dtZExcel.Rows[i];

                // sloupec .. Druh pozice
                switch (drExcel[nazev_sloupce_druhpozice].ToString().Trim())
                {
                    // Trimmed "O" maps to KMEN and "L" to PREPOCITAVACI; anything else, including
                    // an empty cell, maps to VARIANTA_POLOZKY.
                    case "O":
                        drDS["typ_uzlu"] = TYP_UZLU.KMEN;
                        break;
                    case "L":
                        drDS["typ_uzlu"] = TYP_UZLU.PREPOCITAVACI;
                        break;
                    default:
                        drDS["typ_uzlu"] = TYP_UZLU.VARIANTA_POLOZKY;
                        break;
                }

                // sloupec ... Dlouhý text
                drDS["cesta"] = this.VratimCestu(drExcel[nazev_sloupce_dlouhytext].ToString().Trim());

                // sloupec ... LB-Nr
                drDS["znacka"] = drExcel[nazev_sloupce_Znacka];

                // sloupec ... varianta polozky musime vytahnout z dlouheho textu
                if ((int)drDS["typ_uzlu"] == (int)TYP_UZLU.VARIANTA_POLOZKY)
                {
                    // Only variant rows get a variant, parsed from the already shortened path with
                    // the row's mark; other rows keep DBNull in that column.
                    drDS["varianta"] = this.VratimVariantu(drDS["cesta"].ToString(), drDS["znacka"].ToString());
                }

                drDS["kod"] = i;
                drDS["JOC"] = drExcel[nazev_sloupce_JOC];
                
                this.dsNactenExcel.Tables[0].Rows.Add(drDS);
            }
        }

        /// <summary>
        /// nastavi licenci pro aspose (*.dll)
        /// </summary>
        public void Nastav_licenci_ASPOSE()
        {
            // Reads two embedded resource streams from the assembly that holds
            // AspeClient.Tools.Resource and applies them to the license objects of the grid
            // control and of the cells library.
            Assembly ass = Assembly.GetAssembly(typeof(AspeClient.Tools.Resource));
            System.IO.Stream strm = ass.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.GridDesktop.xml");
            System.IO.Stream strm2 = ass.GetManifestResourceStream("AspeClient.Tools.Resources.Aspose.Cells.xml");

            Aspose.Cells.GridDesktop.License excelasp = new Aspose.Cells.GridDesktop.License();
            excelasp.SetLicense(strm);

            Aspose.Cells.License licasp = new Aspose.Cells.License();
            licasp.SetLicense(strm2);
        }

        private void nactiStromZakazek()
        {
            // Builds a detached tree from the root unit: units recursively, and contracts under
            // units that have no sub-units. Units left with no children are then pruned, and the
            // result stays in rootNode.
            IUtvar rootUtvar = GlobalObj.modulAspeI.VratRootUtvar();
            this.rootNode = new TreeNode(rootUtvar.VratPopisDoStromu());
            this.rootNode.Tag = rootUtvar;
            this.rootNode.ImageIndex = 0;
            nactiPodUtvary(rootUtvar, this.rootNode);
            smazPrazdneUtvary(this.rootNode);
        }

        private void nactiPodUtvary(IUtvar utvar, TreeNode node)
        {
            IUtvar[] utvary = utvar.VratVsechnyPodUtvary();
            if (utvary != null && utvary.Length > 0)
            {
                foreach (IUtvar utv in utvary)
                {

                    TreeNode utvarNode = new TreeNode(utv.VratPopisDoStromu());
                    utvarNode.Tag = utv;

                    // Icons follow depth: root 0, first level 1, second level 2, every deeper
                    // level 3; contracts always use 4.
                    int imgIndex = node.ImageIndex + 1;
                    if (imgIndex > 3)
                    {
                        imgIndex = 3;
                    }
                    utvarNode.ImageIndex = imgIndex;
                    utvarNode.SelectedImageIndex = imgIndex;
                    // A unit without read right is not attached, yet the recursion still fills its
                    // node, so its whole subtree stays out of the tree.
                    if (utv.PravoAktualnihoUzivaka_Cteni || SdileneObjekty.ModulASPESpravce.JeToSingl)
                    {
                        node.Nodes.Add(utvarNode);
                    }

                    nactiPodUtvary(utv, utvarNode);
                }
            }
            else
            {
                // Contracts are listed only for units without sub-units.
                nactiZakazky(utvar, node);
            }
        }

        private void nactiZakazky(IUtvar utvar, TreeNode node)
        {
            IZakazka[] zakazky = utvar.VratVsechnyZakazky();
            if (zakazky != null)
            {
                foreach (IZakazka zak in zakazky)
                {
                    // A contract is shown when at least one of its variants is readable, or always
                    // in single mode; a null variant list hides it.
                    bool found = false;

                    IVarianta[] vars = zak.VratVsechnyVarianty();
                    if (vars != null)
                    {
                        foreach (IVarianta v in vars)
                        {
                            if (v.PravoAktualnihoUzivaka_Cteni || SdileneObjekty.ModulASPESpravce.JeToSingl)
                            {
                                found = true;
                                break;
                            }
                        }

                        if (found)
                        {
                            TreeNode zakazkaNode = new TreeNode(zak.VratPopisDoStromu());
                            zakazkaNode.Tag = zak;
                            zakazkaNode.ImageIndex = 4;
                            zakazkaNode.SelectedImageIndex = 4;
                            node.Nodes.Add(zakazkaNode);
                        }
                    }
                }
            }
        }

        private void smazPrazdneUtvary(TreeNode node)
        {
            // Recurses only when the children are units, judged by the first child's type, and
            // walks backward because removing a child shifts later indexes; contract children end
            // the descent.
            if (node.Nodes.Count > 0 && (node.Nodes[0].Tag as IPrvek).TypPrvku == TYP_UZLU.UTVAR)
            {
                for (int i = node.Nodes.Count - 1; i >= 0; i--)
                {
                    smazPrazdneUtvary(node.Nodes[i]);
                }
            }

            // Post-order: a unit whose children were all removed above is removed itself
            // afterwards.
            if (node.Nodes.Count == 0)
            {
                node.Remove();
            }
        }

        private void NaplnComboBoxSeznamDZ()
        {
            // NAcitam brackets the read of "OceneniPOtrebDZ"; the value is converted only when it
            // is stored as an int.
            this.NAcitam = true;
            object o = Konfigurace.VratKonfiguraci("OceneniPOtrebDZ");
            if (o is int)
            {
                int val = Convert.ToInt32(o);
            }
            this.NAcitam = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOceneniAUER));
            this.wizardControl1 = new Crownwood.Magic.Controls.WizardControl();
            this.wizardPage1 = new Crownwood.Magic.Controls.WizardPage();
            this.groupBox1 = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.rbOceni = new AspeRadioButton();
            this.rbNeoceni = new AspeRadioButton();
            this.bNactiSoubor = new System.Windows.Forms.Button();
            this.textBox1 = new AspeTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbParametryOceneni = new AspeClient.SdileneCtrls.Expander.AspePanel();
            this.chBKontrolaVarianty = new AspeCheckBox();
            this.asPanelOcenitPolozky = new System.Windows.Forms.Panel();
            this.vyberObjektu2 = new AspeClient.SdileneCtrls.VyberObjektu();
            this.wizardPage3 = new Crownwood.Magic.Controls.WizardPage();
            this.c1CommandHolder1 = new C1.Win.C1Command.C1CommandHolder();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.wizardPage1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.gbParametryOceneni.SuspendLayout();
            this.asPanelOcenitPolozky.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.EnableBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.EnableFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
            this.wizardControl1.EnableNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Picture = global::AspeClient.Rozpocet.Properties.Resources.aspe_logo_66x66;
            this.wizardControl1.SelectedIndex = 1;
            this.wizardControl1.ShowBackButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.wizardControl1.ShowFinishButton = Crownwood.Magic.Controls.WizardControl.Status.Yes;
            this.helpProvider.SetShowHelp(this.wizardControl1, ((bool)(resources.GetObject("wizardControl1.ShowHelp"))));
            this.wizardControl1.ShowNextButton = Crownwood.Magic.Controls.WizardControl.Status.No;
            this.toolTip.SetToolTipTitle(this.wizardControl1, resources.GetString("wizardControl1.ToolTipTitle"));
            this.wizardControl1.WizardPages.AddRange(new Crownwood.Magic.Controls.WizardPage[] {
            this.wizardPage1,
            this.wizardPage3});
            this.wizardControl1.SelectionChanged += new System.EventHandler(this.wizardControl1_SelectionChanged);
            this.wizardControl1.CancelClick += new System.EventHandler(this.wizardControl1_CancelClick);
            this.wizardControl1.FinishClick += new System.EventHandler(this.wizardControl1_FinishClick);
            this.wizardControl1.NextClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_NextClick);
            // 
            // wizardPage1
            // 
            resources.ApplyResources(this.wizardPage1, "wizardPage1");
            this.wizardPage1.Controls.Add(this.groupBox1);
            this.wizardPage1.Controls.Add(this.bNactiSoubor);
            this.wizardPage1.Controls.Add(this.textBox1);
            this.wizardPage1.Controls.Add(this.label1);
            this.wizardPage1.Controls.Add(this.gbParametryOceneni);
            this.wizardPage1.Controls.Add(this.asPanelOcenitPolozky);
            this.wizardPage1.FullPage = false;
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Selected = false;
            this.helpProvider.SetShowHelp(this.wizardPage1, ((bool)(resources.GetObject("wizardPage1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage1, resources.GetString("wizardPage1.ToolTipTitle"));
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.rbOceni);
            this.groupBox1.Controls.Add(this.rbNeoceni);
            this.groupBox1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.groupBox1.HeaderHeight = 24;
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.HomeLocation = new System.Drawing.Point(16, 187);
            this.groupBox1.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.groupBox1.Name = "groupBox1";
            this.helpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.groupBox1, resources.GetString("groupBox1.ToolTipTitle"));
            // 
            // rbOceni
            // 
            resources.ApplyResources(this.rbOceni, "rbOceni");
            this.rbOceni.Name = "rbOceni";
            this.toolTip.SetToolTipTitle(this.rbOceni, resources.GetString("rbOceni.ToolTipTitle"));
            this.rbOceni.UseVisualStyleBackColor = true;
            // 
            // rbNeoceni
            // 
            resources.ApplyResources(this.rbNeoceni, "rbNeoceni");
            this.rbNeoceni.Checked = true;
            this.rbNeoceni.Name = "rbNeoceni";
            this.rbNeoceni.TabStop = true;
            this.toolTip.SetToolTipTitle(this.rbNeoceni, resources.GetString("rbNeoceni.ToolTipTitle"));
            this.rbNeoceni.UseVisualStyleBackColor = true;
            this.rbNeoceni.CheckedChanged += new System.EventHandler(this.rbNeoceni_CheckedChanged);
            // 
            // bNactiSoubor
            // 
            resources.ApplyResources(this.bNactiSoubor, "bNactiSoubor");
            this.bNactiSoubor.Name = "bNactiSoubor";
            this.toolTip.SetToolTipTitle(this.bNactiSoubor, resources.GetString("bNactiSoubor.ToolTipTitle"));
            this.bNactiSoubor.UseVisualStyleBackColor = true;
            this.bNactiSoubor.Click += new System.EventHandler(this.bNactiSoubor_Click);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.textBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.textBox1.EmptyORFull = true;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox1.MaxLength = 32767;
            this.textBox1.Multiline = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '\0';
            this.textBox1.ReadOnly = false;
            this.textBox1.SelectionStart = 0;
            this.textBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.textBox1.TextBoxColor = System.Drawing.SystemColors.Window;
            this.toolTip.SetToolTipTitle(this.textBox1, resources.GetString("textBox1.ToolTipTitle"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.toolTip.SetToolTipTitle(this.label1, resources.GetString("label1.ToolTipTitle"));
            // 
            // gbParametryOceneni
            // 
            this.gbParametryOceneni.BackColor = System.Drawing.SystemColors.Control;
            this.gbParametryOceneni.Controls.Add(this.chBKontrolaVarianty);
            this.gbParametryOceneni.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.gbParametryOceneni.HeaderHeight = 24;
            resources.ApplyResources(this.gbParametryOceneni, "gbParametryOceneni");
            this.gbParametryOceneni.HomeLocation = new System.Drawing.Point(256, 187);
            this.gbParametryOceneni.HotTrackStyle = AspeClient.SdileneCtrls.Expander.HotTrackStyle.Standard;
            this.gbParametryOceneni.Name = "gbParametryOceneni";
            this.helpProvider.SetShowHelp(this.gbParametryOceneni, ((bool)(resources.GetObject("gbParametryOceneni.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.gbParametryOceneni, resources.GetString("gbParametryOceneni.ToolTipTitle"));
            // 
            // chBKontrolaVarianty
            // 
            resources.ApplyResources(this.chBKontrolaVarianty, "chBKontrolaVarianty");
            this.chBKontrolaVarianty.Name = "chBKontrolaVarianty";
            this.helpProvider.SetShowHelp(this.chBKontrolaVarianty, ((bool)(resources.GetObject("chBKontrolaVarianty.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.chBKontrolaVarianty, resources.GetString("chBKontrolaVarianty.ToolTipTitle"));
            this.chBKontrolaVarianty.CheckedChanged += new System.EventHandler(this.chBKontrolaVarianty_CheckedChanged);
            // 
            // asPanelOcenitPolozky
            // 
            this.asPanelOcenitPolozky.BackColor = System.Drawing.SystemColors.Control;
            this.asPanelOcenitPolozky.Controls.Add(this.vyberObjektu2);
            resources.ApplyResources(this.asPanelOcenitPolozky, "asPanelOcenitPolozky");
            this.asPanelOcenitPolozky.Name = "asPanelOcenitPolozky";
            this.helpProvider.SetShowHelp(this.asPanelOcenitPolozky, ((bool)(resources.GetObject("asPanelOcenitPolozky.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.asPanelOcenitPolozky, resources.GetString("asPanelOcenitPolozky.ToolTipTitle"));
            // 
            // vyberObjektu2
            // 
            this.vyberObjektu2.KodObjektu = -1;
            this.vyberObjektu2.KodStavDilu = -1;
            resources.ApplyResources(this.vyberObjektu2, "vyberObjektu2");
            this.vyberObjektu2.Name = "vyberObjektu2";
            this.helpProvider.SetShowHelp(this.vyberObjektu2, ((bool)(resources.GetObject("vyberObjektu2.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.vyberObjektu2, resources.GetString("vyberObjektu2.ToolTipTitle"));
            this.vyberObjektu2.VyberJenPoslednichObjektu = false;
            this.vyberObjektu2.VyberObj = true;
            this.vyberObjektu2.VyberVar = true;
            this.vyberObjektu2.vyberZeSeznamu = false;
            // 
            // wizardPage3
            // 
            resources.ApplyResources(this.wizardPage3, "wizardPage3");
            this.wizardPage3.FullPage = false;
            this.wizardPage3.Name = "wizardPage3";
            this.helpProvider.SetShowHelp(this.wizardPage3, ((bool)(resources.GetObject("wizardPage3.ShowHelp"))));
            this.toolTip.SetToolTipTitle(this.wizardPage3, resources.GetString("wizardPage3.ToolTipTitle"));
            // 
            // c1CommandHolder1
            // 
            this.c1CommandHolder1.ImageList = this.imageList1;
            this.c1CommandHolder1.Owner = this;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // frmOceneniAUER
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.MaximizeBox = false;
            this.Name = "frmOceneniAUER";
            this.helpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.toolTip.SetToolTipTitle(this, resources.GetString("$this.ToolTipTitle"));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmOceneniDZ_wizard_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.wizardPage1.ResumeLayout(false);
            this.wizardPage1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbParametryOceneni.ResumeLayout(false);
            this.asPanelOcenitPolozky.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1CommandHolder1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// On every page change Finish stays visible but disabled and Next is hidden;
        /// c1Reload_Click reuses this to reset the buttons.
        /// </summary>
        private void wizardControl1_SelectionChanged(object sender, EventArgs e)
        {
            this.wizardControl1.EnableFinishButton = WizardControl.Status.No;
            this.wizardControl1.ShowFinishButton = WizardControl.Status.Yes;
            this.wizardControl1.ShowNextButton = WizardControl.Status.No;
        }

        private void wizardControl1_NextClick(object sender, CancelEventArgs e)
        {
        }

        private void wizardControl1_FinishClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The Cancel button serves as the start button here: it runs the repricing instead of
        /// cancelling.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, EventArgs e)
        {
            this.ProvedAkci();
        }

        private void c1Reload_Click(object sender, C1.Win.C1Command.ClickEventArgs e)
        {
            this.wizardControl1_SelectionChanged(null, null);
        }

        private void ProvedAkci()
        {
            // Takes the selected element at click time; the worker reads this field, not the live
            // selector.
            this.Akt_Prvek = this.vyberObjektu2.VybranyPrvek;
            
            // The "ASPE" call-context data is captured here and handed to the worker, which sets
            // it again on its own thread.
            object context = CallContext.GetData("ASPE");
            if (this.precenovac == null)
                this.precenovac = AktualniV.Varianta.IVar.VratPrecenovac;
            
            PreceneniThread th = new PreceneniThread(context);
            // OnOperace runs UdelejPreceni on the new thread, and OnOperaceHotova sets hotovo.
            // hotovo is reset before the thread starts so that a finished earlier run cannot end
            // the new poll loop at once.
            th.OnOperace += new PreceneniThread.OperaceCallBack(this.UdelejPreceni);
            th.OnOperaceHotova +=new PreceneniThread.OperaceHotovaCallBack(ts_OnOperaceHotova);
            this.hotovo = false;
            Thread t = new Thread(new ThreadStart(th.Starter));
            t.Start();

            ProgressWindow pw = new ProgressWindow();
            pw.Text = "";
            pw.ShowInTaskbar = false;
            pw.InfiniteMode = false;
            // DoSomeWork polls the repricer on a pool thread and drives this window; ShowDialog
            // blocks until the progress window closes, so the code below runs after the run.
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoSomeWork), pw);
            _progress = pw;
            pw.ShowDialog();

            // After the run, every broken calculation-formula reference that was replaced in the
            // pairing dialog is rewritten in the last table of the result log. Both the key and
            // the mark are updated. A log without tables is left alone.
            if (this.dsZAmeny.Tables.Count > 0 && dsVyslednyLog.Tables.Count > 0)
            {
                foreach (DataRow rd in this.dsZAmeny.Tables[0].Rows)
                {
                    DataRow[] drXs = dsVyslednyLog.Tables[dsVyslednyLog.Tables.Count - 1].Select("k_typ_pkv=" + rd["old"].ToString());

                    int kodOld = Convert.ToInt32(rd["old"]);
                    // Each old key must exist in c_kv_typy, because Rows[0] of the query result is
                    // read without a check.
                    string znacka = Akt_Varianta.ProvedPrikazVracejiciData("select znacka from c_kv_typy where kod=" + kodOld.ToString()).Tables[0].Rows[0][0].ToString();
                    foreach (DataRow rdx in drXs)
                    {
                        rdx["k_typ_pkv"] = rd["new"];
                        rdx["zn_pkv"] = znacka;
                    }
                }
            }

            // A Cancel result from the log window closes this wizard too; any other result leaves
            // it open for another run.
            Form f = new AspeClient.Tools.frmLog(this.log_str, this.Text);
            f.ShowDialog();
            if (f.DialogResult == DialogResult.Cancel)
            {
                this.Close();
                return;
            }
        }

        private void checkBoxSCU_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void MazatVariantuPolozkyVCeste()
        {
            // Removes the variant suffix from each variant row's path: with mark "5A9" and variant
            // "e", "[X1]\[5A9.e]" becomes "[X1]\[5A9]". With an empty variant the bracket is
            // replaced by itself. It edits dsNactenExcel in place, so UdelejPreceni calls it only
            // on a copy.
            DataRow[] drs = this.dsNactenExcel.Tables[0].Select("typ_uzlu = " + (int)TYP_UZLU.VARIANTA_POLOZKY);

            foreach(DataRow dr in drs)
            {
                dr["cesta"] = dr["cesta"].ToString().Trim().Replace("[" + dr["znacka"].ToString().Trim() + ((dr["varianta"].ToString().Trim() != "") ? "." + dr["varianta"].ToString().Trim() : "") + "]", 
                    "[" + dr["znacka"].ToString().Trim() + "]");
            }
        }

        /// <summary>
        /// Worker-thread body started through PreceneniThread. It prepares the options, calls
        /// PrecenUdajeAUER, offers repair of broken calculation-formula references and
        /// recalculates. In every case it restores the original spreadsheet data, sets hotovo and
        /// ends the progress callback.
        /// </summary>
        private void UdelejPreceni(object _context, object status)
        {
            this.hotovo = false;
            this.log_str = "";

            IProgressCallback call = status as IProgressCallback;

            Common_enum.Prebirani_Polozek_SFixCenou _cenovyVzorec;

            // 0 (neocenena cena)
            // 1 (ocenena cena)
            if (this.rbNeoceni.Checked)
                _cenovyVzorec = 0;

            // The result is Prebirat when rbOceni is checked and 0 otherwise.
            if (this.rbOceni.Checked)
                _cenovyVzorec = Common_enum.Prebirani_Polozek_SFixCenou.Prebirat;
            else
                _cenovyVzorec = 0;

            CallContext.SetData("ASPE", _context);
            ArrayList _curOT = new ArrayList();
            byte _kontrolovatVP = 0;
            DataSet _dsNactenExcelPuvodni = this.dsNactenExcel;

            // With variant checking on, the repricer gets the loaded rows unchanged and flag 1;
            // with it off, it gets a copy whose paths have the variant stripped, and finally puts
            // the original back.
            if (this.chBKontrolaVarianty.Checked)
                _kontrolovatVP = 1;
            else
            {
                this.dsNactenExcel = _dsNactenExcelPuvodni.Copy();
                MazatVariantuPolozkyVCeste();
            }

            this.dsVyslednyLog = new DataSet();

            try
            {
                // The code list is passed only when the selector was restricted to it, otherwise
                // null; the log text comes back in log_str.
                this.precenovac.PrecenUdajeAUER(this.Akt_Prvek, this.typSeznamu, (this.vyberObjektu2.vyberZeSeznamu == true) ? this.seznamKodu : null, dsNactenExcel, _kontrolovatVP, 
                    this.chBKontrolaVarianty.Checked, _cenovyVzorec, this.dsNactenExcel, out this.log_str);

                ImodulDatoveZakladny mDatZakl = SdileneObjekty.ModulASPESpravce.VratModulDatoveZakladny();
                if (mDatZakl != null)
                {
                    IVarianta iacV = AktualniV.Varianta.IVar;
                    // VratVadnaPKV lists broken references to formula items for the variant's
                    // formula; when any exist, the user can pair them with valid ones.
                    DataSet dsKV = iacV.VratVadnaPKV(iacV.KodRStrom, (int)iacV.KalkVzorec.k_kv, 0);

                    this.dsZAmeny = new DataSet();

                    if (dsKV.Tables[0].Rows.Count > 0)
                    {
                        // The first three columns are renamed to kod, popis and typ_ciselniku
                        // before the table goes to the pairing dialog.
                        dsKV.Tables[0].Columns[0].ColumnName = "kod";
                        dsKV.Tables[0].Columns[1].ColumnName = "popis";
                        dsKV.Tables[0].Columns[2].ColumnName = "typ_ciselniku";

                        SdileneCtrls.frmParovaniPKV _parovaniPKV = new AspeClient.SdileneCtrls.frmParovaniPKV();
                        _parovaniPKV.Init(mDatZakl, dsKV, (int)iacV.KalkVzorec.k_kv);
                        if (_parovaniPKV.ShowDialog() == DialogResult.OK)
                        {
                            // The stored pairs are used by ProvedAkci after the run to rewrite the
                            // result log; the variant is then recalculated with saving, and
                            // _provadimPrepocet makes the progress window show that step.
                            this.dsZAmeny = _parovaniPKV.ds;
                            iacV.ZaktualizujVadneOdkazyPKV(iacV.KodRStrom, (int)iacV.KalkVzorec.k_kv, _parovaniPKV.ds);

                            _provadimPrepocet = StringResource.GetString("strProvadimPrepocet");
                            AspeClient.modulAspe.GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(AktualniV.Varianta.IVar);
                        }
                    }
                }
               
                 // Recalculates and saves the target element after a repricing without error; an
                 // exception above skips this step.
                 GlobalObj.modulAspeI.KVSR_PrepocetSeSejvem(this.Akt_Prvek);
            }
            catch (AspeException a)
            {
                // Errors are reported through ZpracujChybu instead of leaving the worker thread;
                // finally still restores the data and releases the poll loop.
                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(a));
            }
            catch (Exception e)
            {
                modulRozpocetControl.ZpracujChybu(this, new System.Threading.ThreadExceptionEventArgs(e));
            }
            finally
            {
                this.dsNactenExcel = _dsNactenExcelPuvodni;
                hotovo = true;
                if (call != null) call.End();
            }
 
        }

        private void DoSomeWork(object status)
        {
            // Poll loop on a pool thread, given the progress window as its callback. Every 500 ms
            // it checks for abort, moves the bar to the repricer's Percent and shows its State, or
            // the recalculation text when that is set.
            IProgressCallback call = status as IProgressCallback;

            try
            {
                call.Begin(0, 100);
                while (true)
                {
                    // Aborting in the window asks the repricer to stop and ends the loop at once,
                    // without waiting for the worker.
                    if (call.IsAborting)
                    {
                        precenovac.Interupt = true;
                        hotovo = true;
                    }

                    if (hotovo)
                        break;

                    call.StepTo((int)(precenovac.Percent));
                    
                    if (!call.IsAborting)
                    {
                        if (this._provadimPrepocet.Length > 0)
                            call.SetText(this._provadimPrepocet);
                        else
                            call.SetText(this.precenovac.State);
                    }
                    Thread.Sleep(500);

                    // When the repricer waits for the user to pick an item, the picker is shown
                    // over the progress window, which is disabled meanwhile. OK hands back the
                    // chosen index and any other result hands back -1; clearing the wait flag lets
                    // the repricer continue.
                    if (precenovac.StavbaCekaSeNaVyber)
                    {
                        frmOceneniDleStavbyVyberPolozky formVyberPolozky = new frmOceneniDleStavbyVyberPolozky(this.precenovac);
                        _progress.Enabled = false;
                        formVyberPolozky.ShowDialog(_progress);
                        _progress.Enabled = true;
                        if (formVyberPolozky.DialogResult == DialogResult.OK)
                            this.precenovac.StavbaIndexPolozky = formVyberPolozky.IndexPolozky;
                        else
                            this.precenovac.StavbaIndexPolozky = -1;

                        // Abort in the picker stops the whole run, the same way the abort check
                        // above does.
                        if (formVyberPolozky.DialogResult == DialogResult.Abort) // storno celeho
                        {
                            hotovo = true;
                            precenovac.Interupt = true;
                        }
                        precenovac.StavbaCekaSeNaVyber = false;
                    }                    
                }
            }
            catch (ThreadAbortException)
            {}
            catch (ThreadInterruptedException)
            {}
            finally
            {
                // End runs even when the loop stops by thread abort or interrupt, both of which
                // are swallowed.
                if (call != null) call.End();
            }
        }

        /// <summary>
        /// Completion callback from PreceneniThread; setting hotovo ends the poll loop even if the
        /// worker did not set it.
        /// </summary>
        private void ts_OnOperaceHotova(object status)
        {
            hotovo = true;
        }

        /// <summary>
        /// Completion signal that makes DoSomeWorkStavba return.
        /// </summary>
        private void OperaceHotova(object status)
        {
            th_end = true;
        }
        /// <summary>
        /// Simpler poll loop: it shows hlaska_progressu every 500 ms and returns on abort, on
        /// th_end or on any exception, always ending the callback.
        /// </summary>
        private void DoSomeWorkStavba(object status)
        {
            IProgressCallback call = status as IProgressCallback;

            try
            {
                call.Begin();
                while (true)
                {
                    call.SetText(hlaska_progressu);

                    if (call.IsAborting)
                    {
                        return;
                    }

                    if (th_end)
                    {
                        return;
                    }
                    Thread.Sleep(500);
                }
            }
            catch
            {
                return;
            }
            finally
            {
                if (call != null) call.End();
            }
        }


        /// <summary>
        /// Thread entry for loading the tree: it clears th_end, restores the "ASPE" call context on
        /// this thread, then builds the tree into rootNode.
        /// </summary>
        private void ProvedNacteniStaveb(object context, object status)
        {
            this.th_end = false;
            CallContext.SetData("ASPE", context);

            this.NactiStavby();
        }
        private void NactiStavby()
        {
            nactiStromZakazek();
        }

        /// <summary>
        /// Drops the archive manager reference when the wizard closes.
        /// </summary>
        private void frmOceneniDZ_wizard_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (SdileneObjekty.ModulASPESpravceArchiv != null)
                SdileneObjekty.ModulASPESpravceArchiv = null;
        }

        /// <summary>
        /// Reloads from a newly chosen file; cancelling the dialog keeps the current data.
        /// </summary>
        private void bNactiSoubor_Click(object sender, System.EventArgs e)
        {
            if (excelFile.ShowDialog() == DialogResult.OK)
            {
                this.NactiExcel();
            }
        }

        /// <summary>
        /// Persists the option under "AUERCheck" on user changes only; the constructor reads it
        /// back the next time the wizard opens.
        /// </summary>
        private void chBKontrolaVarianty_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Nacitam)
                return;

            Konfigurace.ZapisKonfiguraci("AUERCheck", this.chBKontrolaVarianty.Checked, true);
        }

        /// <summary>
        /// Stores rbNeoceni's state under "AUERRadio"; the constructor maps true to rbNeoceni and
        /// false to rbOceni.
        /// </summary>
        private void rbNeoceni_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Nacitam)
                return;

            Konfigurace.ZapisKonfiguraci("AUERRadio", this.rbNeoceni.Checked, true);
        }

    }

}
